using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Holdes a list of AEDs the user as created
    /// </summary>
    public class AedList
    { 
        public List<AedRecord> aedList;
        /// <summary>
        /// Static, so Save and UpdateDict on different AedList instances wait on each other.
        /// </summary>
        private static object m_ListLock = new object();
        private string m_FileName;

        /// <summary>
        /// Not serialized; after XML load this dictionary is empty until UpdateDict fills it from
        /// aedList.
        /// </summary>
        [XmlIgnore]
        public IDictionary<string, AedRecord> m_AEDs;

        /// <summary>
        /// If no path provided, ensure member list is constructed
        /// for serialization
        /// </summary>
        public AedList()
        {
            aedList = new List<AedRecord>();
            m_AEDs = new Dictionary<string, AedRecord>();
        }

        /// <summary>
        /// Creates an AedList without parsing
        /// for saving
        /// </summary>
        /// <param name="fname"></param>
        public AedList(string fname)
        {
            aedList = new List<AedRecord>();
            m_AEDs = new Dictionary<string, AedRecord>();
            m_FileName = fname;

            //if list is not constructed, we're in trouble
            if (aedList == null || m_AEDs == null)
            {   
                Logger.Instance.LogString("M2325. Failed constructing AedList");
            }

            if (string.IsNullOrEmpty(m_FileName))
            {
                Logger.Instance.LogString("M2325-2. Failed constructing AedList. invalid filename");
            }
        }

        /// <summary>
        /// Deletes the file only when key is exactly "Delete AED database"; any other value returns
        /// false and leaves the file.
        /// </summary>
        public bool DeleteAedBbFile(string key) {
            if (key.Equals("Delete AED database") == false) {
                return false;
            }

            if (string.IsNullOrEmpty(m_FileName) || File.Exists(m_FileName) == false) {
                Logger.Instance.LogString("M2343. Invalid db file name. ");
                return false;
            }

            try {
                File.Delete(m_FileName);
            } catch (Exception e) {
                Logger.Instance.LogString("M2344. Failed deleteing db file.  " + e.ToString());
                return false;
            }

            // Only logs success; true is returned after a Delete that did not throw even if the
            // file still exists.
            if (File.Exists(m_FileName) == false) {
                Logger.Instance.LogString("M2347. db file deleted.  ");
            }

            return true;
        }

        /// <summary>
        /// Set the path to where the file is stored for serialization
        /// </summary>
        /// <param name="fname">STore file at path</param>
        public void SetPath(string fname)
        {
            if (string.IsNullOrEmpty(fname))
            {
                Logger.Instance.LogString("M2325-3. SetPath, invalid filename");
                return;
            }
            m_FileName = fname;
        }

        /// <summary>
        /// Iterates a copy so Remove does not break the enumeration. Records with no model, no
        /// serial or no existing data folder are dropped.
        /// </summary>
        public void ValidateAllRecords()
        {
            int count = aedList.Count;
            int newNum = 0;
            string badAed;
            foreach (AedRecord rec in aedList.ToArray())
            {
                if (!IsValidAedRec(rec))
                {
                    // Count taken before Remove so a size drop of exactly one confirms the
                    // removal.
                    newNum = aedList.Count;
                    aedList.Remove(rec);
                    badAed = "";
                    if (string.IsNullOrEmpty(rec.Serial) == false)
                    {
                        badAed = rec.Serial;
                    }
                    if (newNum == (aedList.Count + 1))
                    {
                        count++;
                        Logger.Instance.LogString("M2348. Invalid AEDRecord removed: " + badAed);
                    } else
                    {
                        Logger.Instance.LogString("M2349. Failed to remove invalid AEDRecord: " + badAed);
                    }
                }
            }

            // Save runs only when at least one record was removed.
            if (count > aedList.Count)
            {
                Save();
            }
        }

        /// <summary>
        /// Create dictionary to allow quick lookup.
        /// This is done when this information is first needed.
        /// It's nondestructive and quick.
        /// </summary>
        public void UpdateDict()
        {
            string badAed;
            // Shares the lock with Save so the list is not serialized while the dictionary is
            // rebuilt.
            lock(m_ListLock) {
                if (m_AEDs == null) {
                    m_AEDs = new Dictionary<string, AedRecord>();
                    if (m_AEDs == null) {
			                Logger.Instance.LogString("M2325. Failed to creating AED dictionary");
                        MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2325.");
                        return;
                    }
                }
                foreach(AedRecord rec in aedList) {
                    if (IsValidAedRec(rec)) {
                        // Keyed by serial; a later record with the same serial replaces an earlier
                        // one. Entries already in the dictionary are never removed here.
                        m_AEDs[rec.Serial] = rec;
                    } else {
                        badAed = "";
                        if (string.IsNullOrEmpty(rec.Serial) == false) {
                            badAed = rec.Serial;
                        }
                        Logger.Instance.LogString("M2346. Invalid AED Record: " + badAed);
                    }
                }
            } // lock
        } 

        /// <summary>
        /// Verifies the AEDRecord meets prerequisites
        /// </summary>
        /// <param name="rec">Check that a valid aed record</param>
        /// <returns>True if this AEDRecord is valid</returns>
        private bool IsValidAedRec(AedRecord rec)
        {
            if (string.IsNullOrEmpty(rec.Model))
            {
                Logger.Instance.LogString("M2326. Invalid AedRecord");
                return false;
            }
            if (string.IsNullOrEmpty(rec.Serial))
            {
                Logger.Instance.LogString("M2327. Invalid AedRecord");
                return false;
            }
            if (string.IsNullOrEmpty(rec.AedFullPath) || Directory.Exists(rec.AedFullPath) == false)
            {
                Logger.Instance.LogString("M2328. Invalid AedRecord");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Add an AED record from the list, don't delete any data
        /// </summary>
        /// <param name="rec">AEDRecord to add</param>
        /// <returns>Newly added record</returns>
        public AedRecord AddOneAed(AedRecord rec)
        {
            // No validation or duplicate check; a repeated serial adds a second list entry and
            // overwrites the dictionary entry.
            aedList.Add(rec);
            m_AEDs[rec.Serial] = rec;
            return rec;
        }

        /// <summary>
        /// Always returns false, whether or not the record was present.
        /// </summary>
        public bool RemoveAed(AedRecord rec)
        {
            m_AEDs.Remove(rec.Serial);
            aedList.Remove(rec);
            return false;
        }

        /// <summary>
        /// Serialize this AedList object to disk.
        /// </summary>
        public bool Save()
        {
            // Throws rather than returning false when no path is set, unlike the other failures
            // here.
            if (string.IsNullOrEmpty(m_FileName))
            {
                Logger.Instance.LogString("M2329. Invalid path");
                throw new InvalidOperationException(Localize.LocalMessage("localized_string_error") +" M2329."); 
            }
            
            Type t;
            XmlSerializer ser;
            TextWriter writer;
            lock(m_ListLock) {
                try {
                    t = this.GetType();
                    if (t == null) {
                        Logger.Instance.LogString("M2330. Invalid type");                    
                    }
                    ser = new XmlSerializer(t);
                    // The list is serialized to memory first, so a failed serialization leaves the
                    // file at m_FileName as it was.
                    MemoryStream buffer = new MemoryStream();
                    writer = new StreamWriter(buffer);
                    ser.Serialize(writer, this);
                    writer.Flush();
                    File.WriteAllBytes(m_FileName, buffer.ToArray());
                    writer.Close();
                } catch (Exception e) {
                    Logger.Instance.LogString("M2331. " + e.ToString());
                    return false;
                }
            } //lock
            return true;
        }

        /// <summary>
        /// Returns the max Id of all the AEDs
        /// </summary>
        /// <returns>Max Id</returns>
        public int GetMaxId()
        {
            // Returns -1 for an empty list, so max + 1 yields 0 as the first Id. Convert.ToInt32
            // turns a null Id into 0 and throws on non-numeric text.
            int max = -1;
            int id;
            foreach (AedRecord rec in aedList)
            {
                id = Convert.ToInt32(rec.Id);
                if (id > max)
                {
                    max = id;
                }
            }
            return max;
        }
    }
}
