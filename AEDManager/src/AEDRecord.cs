/*
 * Holds one AED's saved details, its connection and loading state in memory, and the loading of
 * its data folder into an AED object. XmlSerializer writes and reads the public fields Id, Serial,
 * aedPath, UserID, Model and Notes. It skips the XmlIgnore members and the private fields, so a
 * record read back from XML starts Not_Connected and Not_Loaded. The data folder is the
 * application data directory's Data subfolder joined with AedPath by AedFullPath, and the load and
 * delete methods use that path. Connection and load state change only through the constructor, the
 * Set… and Update… methods, and are read through the Is… tests and LoadError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace AEDManager
{
    /// <summary>
    /// Holds all the information about a single AED
    /// </summary>
    public class AedRecord
    {
        /// <summary>
        /// Kept as a string so it serializes as an XML attribute. The int constructor stores
        /// id.ToString(), and AedList.GetMaxId turns it back into a number with Convert.ToInt32.
        /// </summary>
        [XmlAttribute] public string Id;
        public string Serial;
        public string aedPath;
        public string UserID;
        public string Model;
        public List<string> Notes;

        [XmlIgnore]
        private static string APP_DATA_PATH = "Data";

        /// <summary>
        /// Wraps the aedPath field without checks. XmlIgnore keeps the path from being written a
        /// second time next to that field, which is what XmlSerializer saves.
        /// </summary>
        [XmlIgnore]
        public string AedPath
        {
            get 
            {
                return this.aedPath;
            }
            set
            {
                this.aedPath = value;
            }
        }

        /// <summary>
        /// Not saved. The full constructor sets it to "", while the parameterless one leaves it
        /// null, so a record read from XML has a null DeviceID.
        /// </summary>
        [XmlIgnore]
        public string DeviceID;

        /// <summary>
        /// Private, so XmlSerializer skips these three. After deserialization Connection and State
        /// hold their zero values, Not_Connected and Not_Loaded, and _aed stays null until SetAed.
        /// </summary>
        private AedConnection Connection;
        private LoadingState State;
        private AED _aed;

        public enum AedConnection
        {
            Not_Connected,
            Usb_Connected,
            AED_Connected
        };

        public enum LoadingState
        {
            Not_Loaded,
            Loading,
            Load_Error,
            Loaded
        };

        /// <summary>
        /// Can be created for XML de/serialization
        /// </summary>
        public AedRecord()
        {
            // Notes is never null after either constructor, so callers can add to it at once.
            Notes = new List<string>();
            _aed = null;
        }

        /// <summary>
        /// Creates a new AedRecord
        /// </summary>
        /// <param name="id">Unique ID</param>
        /// <param name="serial">ID of the AED, matches AED SM Serial via USB</param>
        /// <param name="path">Path to the AED folder that holds the AED's rescues</param>
        /// <param name="userid">Old data, no longer used.</param>
        /// <param name="model">Model of the AED</param>
        public AedRecord(int id, string serial, string path, string userid, string model)
        {
            Id = id.ToString();
            Serial = serial;
            AedPath = path;
            UserID = userid;
            Model = model;
            Notes = new List<string>();
            Connection = AedConnection.Not_Connected;
            State = LoadingState.Not_Loaded;
            DeviceID = "";
        }

        ///<summary>
        /// Updaes object to track the device connection state
        /// </summary>
        /// <param name="state">State to change to</param>
        public void SetConnectionState(AedConnection state)
        {
            // Only the three named members are stored. A value cast from an out-of-range number,
            // such as (AedConnection)7, is logged and the current state is kept; UpdateConnState
            // makes no such check.
            switch(state)
            {
                case AedConnection.Not_Connected:
                case AedConnection.Usb_Connected:
                case AedConnection.AED_Connected:
                    Connection = state;
                    break;
                default:
                    Logger.Instance.LogString("M2332. Invalid connection state");
                    break;
            }
        }

        /// <summary>
        /// Get the path for the AED data
        /// </summary>
        public string AedFullPath
        {
            get
            {
                // Example: with application data directory D and AedPath "A1" this gives
                // D\Data\A1. A rooted AedPath replaces the prefix, because Path.Combine keeps only
                // the rooted part. A null AedPath makes Path.Combine throw, so callers test
                // AedPath before reading this.
                string v = Path.Combine(Globals.AppDataDirectory.FullName, APP_DATA_PATH);
                return Path.Combine(v, this.AedPath);
            }
        }

        /// <summary>
        /// Same test as IsConnected: only AED_Connected counts, so a record that is Usb_Connected
        /// reports false here.
        /// </summary>
        public bool IsConnectedAED()
        {
            return (Connection == AedConnection.AED_Connected);
        }

        public bool IsConnected
        {
            get
            {
                return (Connection == AedConnection.AED_Connected);
            }
        }
        public bool IsConnectedAndLoaded()
        {
            if (Connection == AedConnection.AED_Connected && State == LoadingState.Loaded)
                return true;
            return false;
        }

        public bool IsLoaded()
        {
            return (State == LoadingState.Loaded);
        }

        public bool IsConnectedUsb()
        {
            return Connection == AedConnection.Usb_Connected;
        }

        public bool IsNotConnected()
        {
            return Connection == AedConnection.Not_Connected;
        }

        /// <summary>
        /// Loads the list of rescues, aed params, etc.
        /// </summary>
        /// <returns>AED (updates state internally in AED)</returns>
        public AED LoadAedData()
        {
            // Checked before AedFullPath is read, so an unset path returns null instead of
            // throwing inside Path.Combine.
            if (string.IsNullOrEmpty(AedPath))
            {
                return null;
            }
            DirectoryInfo dir = new DirectoryInfo(this.AedFullPath);
            if (dir == null || dir.Exists == false)
            {
                Logger.Instance.LogString("M2333. Invalid AED data folder");
                return null;
            }
            // The result is only returned, not stored in _aed. Callers that want Aed and
            // DeleteAllRescues to use it must pass it to SetAed.
            AED aed = AED.LoadFromFile(dir);
            if (aed != null) {
                aed.GenerateRescueList(dir);
            } else {
                Logger.Instance.LogString("M2334. Failed loading AED Data: " + this.AedFullPath);
            }
            // Null means one of three things: no path, no folder, or a failed LoadFromFile. Only
            // the last two are logged.
            return aed;
        }

        /// <summary>
        /// Loads the list of rescues, aed params, and all rescue data
        /// </summary>
        /// <returns>AED object</returns>
        public AED LoadAllAedData()
        {

            // Unlike LoadAedData, an unset path is logged here as well as a missing folder.
            if (string.IsNullOrEmpty(AedPath) || Directory.Exists(AedFullPath) == false)
            {
                Logger.Instance.LogString("M2335. Invalid AED data folder");
                return null;
            }


            string v = Path.Combine(Globals.AppDataDirectory.FullName, APP_DATA_PATH);
            v = Path.Combine(v, AedPath);

            DirectoryInfo dir = new DirectoryInfo(v);
            if (dir.Exists == false) {
                Logger.Instance.LogString("M2336. Failed creating directory info");
            }
            AED aed = AED.LoadFromFile(dir); 
            if (aed == null) {
                Logger.Instance.LogString("M2337. failed loading AED data");
                return null;
            } else {
                // This is where it differs from LoadAedData: LoadRescuesFromFile is called in
                // place of GenerateRescueList. As there, the AED is returned without being kept in
                // _aed.
                aed.LoadRescuesFromFile();
            }
            return aed;
        }

        /// <summary>
        /// Maps the AED's own state onto LoadingState. Loading becomes Loading, Ready becomes
        /// Loaded, and LoadingError becomes Load_Error. Uninitialized, InitLoad or any other value
        /// becomes Not_Loaded.
        /// </summary>
        public void UpdateState(AEDState state)
        {
            switch(state)
            {
                case AEDState.LoadingError:
                    // An error counts only while a load is under way on a connected record. For
                    // example, LoadingError arriving when State is Loading but Connection is
                    // Not_Connected leaves State at Loading, which IsLoading then reports as
                    // false.
                    if (State == LoadingState.Loading && Connection != AedConnection.Not_Connected)
                    {
                        State = LoadingState.Load_Error;
                    }
                    break;
                case AEDState.Loading:
                    State = LoadingState.Loading;
                    break;
                case AEDState.Ready:
                    State = LoadingState.Loaded;
                    break;
                case AEDState.Uninitialized:
                default:
                    State = LoadingState.Not_Loaded;
                    break;
                
            }
        }

        /// <summary>
        /// Update the state of the aed based on connection state
        /// </summary>
        /// <param name="connection"></param>
        public void UpdateConnState(AedConnection connection)
        {
            // Stores any value without a check, unlike SetConnectionState, and leaves State as it
            // is.
            this.Connection = connection;
        }

        /// <summary>
        /// Update the AED's serial
        /// </summary>
        /// <param name="serial">new serial</param>
        public void UpdateSerial(string serial)
        {
            // An empty serial is rejected and the old one kept. AedList's m_AEDs is keyed by
            // Serial and isn't touched here, so a record already in it stays under its previous
            // key.
            if (string.IsNullOrEmpty(serial))
            {
                Logger.Instance.LogString("M2338. invalid serial");
                return;
            }
            this.Serial = serial;
        }

        /// <summary>
        /// Update the path of this AED records
        /// This is the path to the Rescue folder name
        /// </summary>
        /// <param name="path">new path</param>
        public void UpdatePath(string path)
        {
            // An empty path is logged and ignored. A new path changes AedFullPath, and so where
            // the load and delete methods look, but no files are moved.
            if (string.IsNullOrEmpty(path))
            {
                Logger.Instance.LogString("M2339. invalid path");
                return;
            }
            this.AedPath = path;
        }

        public bool IsLoading
        {
            get
            {
                // Both conditions are needed: a disconnected record whose State is still Loading
                // reads as not loading. LoadError below looks at State alone.
                if (this.State == LoadingState.Loading && Connection != AedConnection.Not_Connected)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Change between attempting to load, loading, load complete
        /// </summary>
        /// <param name="state">state to move to</param>
        public void SetLoadingState(LoadingState state)
        {
            // Stores the four named states; any other number cast to LoadingState is logged and
            // ignored.
            switch(state)
            {
                case LoadingState.Load_Error:
                case LoadingState.Loading:
                case LoadingState.Loaded:
                case LoadingState.Not_Loaded:
                    this.State = state;
                    break;
                default:
                    Logger.Instance.LogString("M2340. invalid loading state");
                    break;
            }
        }

        public bool LoadError
        {
            get
            {
                return State == LoadingState.Load_Error;
            }
        }

        /// <summary>
        /// Attaches the AED returned by LoadAedData or LoadAllAedData, or null to drop it. Aed
        /// returns it, and DeleteAllRescues prefers it over scanning the folder.
        /// </summary>
        public void SetAed(AED aed)
        {
            _aed = aed;
        }

        public AED Aed
        {
            get
            {
                return _aed;
            }
        }

        public bool DeleteAllRescues()
        {
            // With an AED attached, deletion is left entirely to AED.DeleteAllRescues, and true is
            // returned without checking its outcome.
            if (Aed != null)
            {
                Aed.DeleteAllRescues();
            }
            else
            {
                // The folder fallback returns false only here, when the path is unset or the
                // folder is missing.
                if (string.IsNullOrEmpty(aedPath) || Directory.Exists(AedFullPath) == false)
                {
                    Logger.Instance.LogString("M2342. Failed deteling a rescues, invalid data folder");
                    return false;
                }

                try
                {
                    DirectoryInfo dir = new DirectoryInfo(this.AedFullPath);
                    RescueFileNameHandler rescueHandler = new RescueFileNameHandler();
                    // GetFiles lists only the folder's own files, not those in subfolders. Each
                    // file is deleted only if RescueFileNameHandler.IsRescueFilename accepts its
                    // name.
                    foreach (FileInfo fileInfo in dir.GetFiles())
                    {
                        string filename = fileInfo.Name;
                        if (rescueHandler.IsRescueFilename(filename))
                        {
                            fileInfo.Delete();
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure partway through is logged and stops the loop. Files already
                    // deleted stay deleted, and the method still returns true.
                    Logger.Instance.LogString("M2341. Deleting all rescues failed. " + e.ToString());
                }
                 
            }
            return true;
        }

        public bool IsSameAed(string serial)
        {
            // String.Compare is case-sensitive and culture-aware. Two null serials compare equal,
            // so a record with no Serial matches a null argument.
            if (String.Compare(serial, this.Serial) == 0)
            {
                return true;
            }
            return false;
        }
	



    }
}
