/*
 * Keeps the program's list of known AED devices, stored as an XML file at the given path and
 * matched to per-device data folders under the application data directory. On construction the
 * list is read from that file. If the file is absent, the list is instead rebuilt by scanning each
 * subfolder of the data folder, then saved. AddAed and CreateRecord turn live AED objects into
 * AedRecord entries with IDs from a running counter, copying their state and connection state, and
 * GetAED loads a record's device data on demand. Changes go through the wrapped AedList, whose
 * dictionary is rebuilt by UpdateDict before Save writes the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace AEDManager
{
    public class AedDb
    {
        [XmlIgnore]
        private AedList aedList = null;

        /// <summary>
        /// Location of the XML database file; LoadList throws InvalidOperationException when it is
        /// null or empty.
        /// </summary>
        private string dbPath;
        //Max used ID in the current database
        private int maxId;
        /// <summary>
        /// Held by LoadList and InitAedList; InitAedList takes it again while LoadList already
        /// holds it, which a C# lock allows because Monitor is reentrant on the same thread.
        /// </summary>
        private static object m_AedsLock = null;

        public AedDb(string path)
        {
            dbPath = path;
            m_AedsLock = new object();

            aedList = new AedList(path);

            // The field itself is passed by reference, so a list deserialized or generated inside
            // LoadList replaces the empty one created above, and the returned number seeds the ID
            // counter.
            maxId = LoadList(ref aedList);
            if (aedList == null)
            {
                Logger.Instance.LogString("M2301. AedDb, constr, failed creating list");
                throw new ArgumentNullException(Localize.LocalMessage("localized_string_error") + " M2301");
            }
        }

        public void Clear()
        {
            Logger.Instance.LogString("AedDb, about to clear AedList");
            aedList.aedList.Clear();

            // If the in-memory clear left records behind, the database file is deleted instead;
            // otherwise the now-empty list is written over the file.
            if (aedList.aedList.Count > 0)
            {
                Logger.Instance.LogString("M2342. AedDb, failed clearing list");
                aedList.DeleteAedBbFile("Delete AED database");
            }
            else
            {
                Logger.Instance.LogString("AedDb, AEDList is cleared");
                Save();
            }
        }

        public void AddAed(AedRecord aed)
        {
            // The counter advances even though the passed record keeps its own ID, so the next ID
            // handed out is one higher than before.
            maxId++;
            aedList.aedList.Add(aed);
            // The dictionary is rebuilt before saving so lookups through GetAedDict include the
            // new record.
            UpdateAedList();
            Save();
        }

        public AedRecord AddAed(AED aed)
        {
            // A null AED or null summary data is logged and shown with its error code, and null is
            // returned without touching the list.
            if (aed == null || aed.Data == null)
            {
                Logger.Instance.LogString("M2302. AedDb, AddAed, null AED/Data");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2302");
                return null;
            }

            bool aedExists = false;

            // The counter is bumped before validation, so a call rejected below for an empty
            // serial still uses up an ID.
            maxId++;
            if (String.IsNullOrEmpty(aed.Data.Serial))
            {
                Logger.Instance.LogString("M2303. AedDb, AddAed, empty serial");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2303");
                return null;
            }

            // An empty model only produces a warning; the record is still created, with that empty
            // model.
            if (String.IsNullOrEmpty(aed.Data.Model))
            {
                Logger.Instance.LogString("M2304. AedDb, AddAed, empty Model");
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2304");
            }

            // A missing backing folder is only logged; its Name is still used below.
            if ( !aed.BackingDir.Exists  )
            {
                Logger.Instance.LogString("M2305. AedDb, AddAed, invalid aed data folder");
            }
            
            // The serial is the identity key: an existing record with this serial is reused and
            // updated rather than duplicated.
            AedRecord rec =  FindAedBySerial(aed.Data.Serial);

            if(rec == null)
            {
                string AedDataFolder = "";
                // Only the folder's name is stored, the same relative form that ConvertRescues
                // later combines with the data folder.
                if (!String.IsNullOrEmpty(aed.BackingDir.Name))
                {
                    AedDataFolder = aed.BackingDir.Name;
                }

                string userid = "";
                // The user-defined ID stays empty when the device has no configuration data.
                if (aed.Configuration != null && aed.Configuration.Data != null)
                {
                    userid = aed.Configuration.Data.UserDefinedID;
                }

                rec = new AedRecord(maxId, aed.Data.Serial, AedDataFolder, userid, aed.Data.Model);

                if (rec == null)
                {
                    Logger.Instance.LogString("M2306. AedDb, AddAed-AED, failed creating AedRecord");
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2306");
                }
                    
            }
            else
            {
                aedExists = true;
            }
            
            // Only a ready AED is attached to the record; otherwise whatever AED the record
            // already held stays.
            if (aed.IsReady)
            {
                rec.SetAed(aed);
            }

            //Set state&conn-state to new AED state
            rec.UpdateState(aed.State);

            // Connected takes precedence over USB: a device that is both is recorded as
            // AED_Connected, USB alone gives Usb_Connected, anything else Not_Connected.
            if (aed.ConnectedState == AEDConnectedState.Connected)
            {
                rec.UpdateConnState(AedRecord.AedConnection.AED_Connected);
            }
            else if (aed.IsUSB)
            {
                rec.UpdateConnState(AedRecord.AedConnection.Usb_Connected);
            }
            else
            {
                rec.UpdateConnState(AedRecord.AedConnection.Not_Connected);
            }
            
            // Only new records are added and saved; for an existing record the state changes above
            // stay in memory until the next Save.
            if (aedExists == false)
            {
                aedList.AddOneAed(rec);
                UpdateAedList();
                Save();
            }

            return rec;
        }

        public void UpdateAedList()
        {
            aedList.UpdateDict();
        }
        
        public void RemoveAed(AedRecord aed)
        {
            // The count taken before removal shows whether exactly one record went away; if not,
            // the failure is logged with the serial when there is one. This method does not call
            // Save.
            int count = aedList.aedList.Count;

            aedList.RemoveAed(aed);

            if(count -1 != aedList.aedList.Count)
            {
                if (String.IsNullOrEmpty(aed.Serial))
                {
                    Logger.Instance.LogString("M2345. AED not deleted. ");
                }
                else
                {
                    Logger.Instance.LogString("M2345. AED not deleted: " + aed.Serial);
                }
            }
        }

        /// <summary>
        /// Returns the list's own dictionary object, so callers work on the shared records.
        /// </summary>
        public IDictionary<string, AedRecord> GetAedDict()
        {
            return aedList.m_AEDs;
        }

        public void Save()
        {
            aedList.Save();
        }

        /// <summary>
        /// Returns the highest record ID as reported by the list, or, when no database file exists
        /// yet, the number of records generated by scanning the data folder.
        /// </summary>
        public int LoadList(ref AedList list) 
        {
            int totalRescues = -1;

            if (string.IsNullOrEmpty(dbPath)) 
            {
                Logger.Instance.LogString("M2307. AedDb, LoadList-Invalid aeddb path: " + dbPath);
                throw new InvalidOperationException(Localize.LocalMessage("localized_string_error") + " M2307");
            }

            lock (m_AedsLock)
            {
                // No database file yet: the list is rebuilt from the device folders and saved
                // inside InitAedList.
                if (!File.Exists(dbPath)) {

                    totalRescues = InitAedList(dbPath, ref list);
                    // This reaches the newly built list only because the constructor passes the
                    // aedList field itself as list.
                    aedList.UpdateDict();
                    return totalRescues;
                }

                try
                {
                    Type type = GetType();
                    XmlSerializer ser = new XmlSerializer(typeof(AedList));

                    FileStream fs = new FileStream(dbPath, FileMode.Open);
                    XmlReader reader = XmlReader.Create(fs);

                    list = (AedList)ser.Deserialize(reader);
                    // The deserialized list is given the file path and its records are validated
                    // before the dictionary is rebuilt.
                    list.SetPath(dbPath);
                    list.ValidateAllRecords();
                    fs.Close();
                    aedList.UpdateDict();
                }
                catch (Exception e)
                {
                    // A read or parse failure is logged and shown but not rethrown, so
                    // construction goes on with whatever list aedList holds.
                    Logger.Instance.LogString("M2308. AedDb, LoadList, Failed loading aeddb: " + e.ToString());
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2308");
                }

                // Runs after both a successful and a failed read.
                totalRescues = aedList.GetMaxId();
            }
            
            return totalRescues;
        }

        //Reading present AED directories into AedRecords
        public int InitAedList(String path, ref AedList aedlist)
        {
            // IDs are taken from this counter before it increments. With three readable folders
            // the records get IDs 0, 1 and 2 and the method returns 3; that becomes maxId, so the
            // next added record gets 4.
            int totalRescues = 0;
            
            lock (m_AedsLock)
            {
                Logger.Instance.LogString("AedDb, InitAedList, AED db does not exist. Generating AED list...");

                // The data folder is the Data subfolder of the application data directory; it is
                // created when absent, and a creation failure is only reported.
                DirectoryInfo d = new DirectoryInfo(Path.Combine(Globals.AppDataDirectory.FullName, APP_DATA_PATH));

                if (!d.Exists)
                {
                    try
                    {
                        d.Create();
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogString("M2309. AedDb, InitAedList, Generating AEDList - cannot create data directory: " + e.ToString());
                        MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2309");
                    }
                }

                // Assigns through the ref parameter, which from the constructor is the aedList
                // field itself; Save below writes the field, so this list is persisted only in
                // that case.
                aedlist = new AedList(path);

                if (aedlist == null)
                {
                    Logger.Instance.LogString("M2310. AedDb, InitAedList, Failed constructing aed list. AED List not generated");
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2310");
                    return 0;
                }
                
                // Each subfolder is handled on its own: one yielding no record is logged, one that
                // throws is logged and reported, and the scan continues with the same counter.
                foreach (DirectoryInfo f in d.GetDirectories())
                {
                    try
                    {
                        AedRecord aed = GetAedInfo(f, totalRescues);
                        if (aed != null)
                        {
                            aedlist.aedList.Add(aed);
                            totalRescues++;
                            // The return value is not used; the folder's contents are handled by
                            // AED.LoadFromFileAndRename.
                            ConvertRescues(aed);
                        }
                        else
                        {
                            Logger.Instance.LogString("M2311. AedDb, InitAedList, GetAedInfo returns null: " + f.FullName);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogString("M2312 AedDb, InitAedList, Could not read AED from directory: " + f.FullName + ".  " + e.ToString());
                        MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2312");
                    }
                }
                
                //save updated list
                Save();

                Logger.Instance.LogString("AedDb, InitAedList, AED List generated. AEDs added: " + totalRescues.ToString());
            }

            return totalRescues;
        }

        /// <summary>
        /// Returns 0 after logging and showing an error when the data folder or the record's folder
        /// is missing, otherwise 1 once the folder has been passed to AED.LoadFromFileAndRename.
        /// </summary>
        private int ConvertRescues(AedRecord aed)
        {
            string DataFolder = Path.Combine(Globals.AppDataDirectory.FullName, APP_DATA_PATH);

            if (!Directory.Exists(DataFolder))
            {
                Logger.Instance.LogString("M2313. AedDb, ConvertRescues, Invalid Data directory: " + DataFolder);
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2313");
                return 0;
            }

            string aedDir = Path.Combine(DataFolder, aed.AedPath);

            if (!Directory.Exists(aedDir))
            {
                Logger.Instance.LogString("M2314. AedDb, ConvertRescues, Invalid AED directory: " + aedDir);
                MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2314");
                return 0;
            }
            
            DirectoryInfo dir = new DirectoryInfo(aedDir);

            if (dir != null)
            {
                AED.LoadFromFileAndRename(dir);
            }
            return 1;
        }

        /// <summary>
        /// Builds a record from a device folder's SUMMARY.XML (serial, model) and CONFIG.XML
        /// (user-defined ID), with the folder name as its path and the given id. A missing file is
        /// only logged at first, but the reads below use aed.Data and aed.Configuration.Data, so a
        /// folder lacking either ends in an exception that InitAedList catches.
        /// </summary>
        private AedRecord GetAedInfo(DirectoryInfo aeddir, int id)
        {
            if (aeddir == null)
            {
                Logger.Instance.LogString("M2315. AedDb, GetAedInfo, invalid directory info: " + aeddir.FullName);
                return null;
            }

            AED aed = new AED();

            if (aed == null)
            {
                Logger.Instance.LogString("M2316. AedDb, GetAedInfo,  failed creating AED");
                return null;
            }

            aed.SetBackingDir(aeddir);

            String SummaryPath = Path.Combine(aeddir.FullName, SUMMARY_FILE_PATH);

            if ( !File.Exists(SummaryPath) )
            {
                Logger.Instance.LogString("M2317. AedDb, GetAedInfo, invalid summary path/AED: " + SummaryPath);
            }
            else
            {
                aed.Data = BackedByFile.LoadFromFile<AEDSummaryData>(SummaryPath);
                if (aed.Data == null)
                {
                    Logger.Instance.LogString("M2318. AedDb, GetAedInfo, failed reading AEDSummaryData");
                }
            }


            String ConfigPath = Path.Combine(aeddir.FullName, CONFIG_FILE_PATH);

            if (!File.Exists(ConfigPath))
            {
                Logger.Instance.LogString("M2319. AedDb, GetAedInfo, invalid config path/AED");
            }
            else
            {
                aed.Configuration = BackedByFile.LoadFromFile<AEDConfiguration>(ConfigPath);
                if (aed.Configuration == null)
                {
                    Logger.Instance.LogString("M2320. AedDb, GetAedInfo, failed reading Configuration");
                }
                else
                {
                    // Links the loaded configuration back to its owning AED.
                    aed.Configuration.Parent = aed;
                }
            }

            string serial = aed.Data.Serial;
            string AedDataFolder = aeddir.Name;
            string userid = aed.Configuration.Data.UserDefinedID;
            string model = aed.Data.Model;

            AedRecord record = new AedRecord(id, serial, AedDataFolder, userid, model);

            return record;
        }

        /// <summary>
        /// A cached ready AED is returned as is. Otherwise the record goes to Loading, then to
        /// Ready or LoadingError depending on whether LoadAedData returned an AED. Unlike the
        /// record overload, the result is not attached with SetAed. Returns null for an unknown
        /// serial.
        /// </summary>
        public AED GetAED(String serialnum)
        {
            AedRecord aed = FindAedBySerial(serialnum);

            if (aed != null)
            {
                if (aed.Aed != null && aed.Aed.IsReady)
                {
                    return aed.Aed;
                }

                aed.UpdateState(AEDState.Loading);
                AED a = aed.LoadAedData();
                if (a != null)
                {
                    aed.UpdateState(AEDState.Ready);
                }
                else
                {
                    aed.UpdateState(AEDState.LoadingError);
                }
                return a;
            }

            Logger.Instance.LogString("M2320-2. AedDb, GetAED-sn, rec not found: " + serialnum);
            return null;
        }

        /// <summary>
        /// Same loading sequence for a record already in hand, but the result, even null, is
        /// attached with SetAed so a later call can return it once it is ready. A null record gives
        /// null.
        /// </summary>
        public AED GetAED(AedRecord rec)
        {
            if (rec != null)
            {
                if (rec.Aed != null && rec.Aed.IsReady)
                {
                    return rec.Aed;
                }
                rec.UpdateState(AEDState.Loading);
                AED a = rec.LoadAedData();
                if (a != null)
                {
                    rec.UpdateState(AEDState.Ready);
                }
                else
                {
                    rec.UpdateState(AEDState.LoadingError);
                }

                rec.SetAed(a);
                return a;
            }
            return null;
        }
        
        /// <summary>
        /// Linear scan that returns the first record whose serial matches under String.Compare,
        /// which is case-sensitive and culture-aware. A null or empty serial returns null.
        /// </summary>
        public AedRecord FindAedBySerial(String serial)
        {
            if (String.IsNullOrEmpty(serial))
            {
                Logger.Instance.LogString("M2322. AedDb, FindAedBySerial, invalid serial");
                return null;
            }

            foreach (AedRecord aed in aedList.aedList)
            {
                if (String.Compare(aed.Serial, serial) == 0)
                {
                    return aed;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a record the same way as AddAed(AED) and takes the next ID, but neither validates
        /// the AED nor adds the record to the list, so nothing is saved. The AED's Data, BackingDir
        /// and Configuration.Data must all be non-null.
        /// </summary>
        public AedRecord CreateRecord(AED aed)
        {
            maxId++;
            AedRecord rec = new AedRecord(maxId, aed.Data.Serial, aed.BackingDir.Name, aed.Configuration.Data.UserDefinedID,aed.Data.Model);
            rec.UpdateState(aed.State);
            if (aed.ConnectedState == AEDConnectedState.Connected)
            {
                rec.UpdateConnState(AedRecord.AedConnection.AED_Connected);
            }
            else if ( aed.IsUSB )
            {
                rec.UpdateConnState(AedRecord.AedConnection.Usb_Connected);
            }
            else
            {
                rec.UpdateConnState(AedRecord.AedConnection.Not_Connected);
            }

            if (aed.IsReady)
            {
                rec.SetAed(aed);
            }

            return rec;
        }


        /// <summary>
        /// If the database has a record with the same serial and the same data folder, that record
        /// is only marked Not_Connected. Otherwise the disconnected record's folder is removed,
        /// top-level files first and then the directory, since a non-recursive
        /// DirectoryInfo.Delete() throws IOException on a non-empty directory. A record without a
        /// serial is ignored.
        /// </summary>
        public void AedDisconnected(AedRecord aed)
        {
            if (!String.IsNullOrEmpty(aed.Serial))
            {
                AedRecord rec = FindAedBySerial(aed.Serial);
                if (rec != null && IsSameDataFolder(aed, rec))
                {
                    rec.SetConnectionState(AedRecord.AedConnection.Not_Connected);
                    return;
                }
            
                //Delete
                string PathToDelete = aed.AedFullPath;

                if (String.IsNullOrEmpty(PathToDelete))
                {
                    Logger.Instance.LogString("M2323. Path of disconnected AED invalid: " + PathToDelete);
                }
                else
                {
                    DirectoryInfo diToDelete = new DirectoryInfo(PathToDelete);
                    if (diToDelete != null)
                    {
                        foreach (FileInfo fi in diToDelete.GetFiles())
                        {
                            fi.Delete();
                        }
                        diToDelete.Delete();
                    }
                    else
                    {
                        Logger.Instance.LogString("M2324. Failed creating dir" + PathToDelete);
                    }
                }
            }
        }

        /// <summary>
        /// True when both aedPath values compare equal under String.Compare; false if either record
        /// is null.
        /// </summary>
        private bool IsSameDataFolder(AedRecord rec1, AedRecord rec2)
        {
            if (rec1 == null || rec2 == null)
            {
                return false;
            }

            if (String.Compare(rec1.aedPath, rec2.aedPath) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Data is the folder under the application data directory; the two file names below are
        /// looked for inside each device subfolder.
        /// </summary>
        static String APP_DATA_PATH = "Data";
        static String SUMMARY_FILE_PATH = "SUMMARY.XML";
        static String CONFIG_FILE_PATH = "CONFIG.XML";
    }
}
