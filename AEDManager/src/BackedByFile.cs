using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace AEDManager
{
    /// <summary>
    /// A managed-instance generic class designed for handling file-backed data.
    /// </summary>
    public abstract class BackedByFile : XmlSerializable
    {
        protected string filePath;

        protected BackedByFile() { }

        /// <summary>
        /// Loads a managed instance of this class from a file
        /// </summary>
        /// <typeparam name="T">The subclass that inherits from BackedByFile</typeparam>
        /// <param name="filePath">The full filepath to the file to load from</param>
        /// <returns>The managed instance</returns>
        public static T LoadFromFile<T>(string filePath) where T : BackedByFile
        {
            // Returns null both for a missing file and for one that fails to deserialize; both are
            // only logged, so callers must check for null.
            T obj = null;
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            if (!File.Exists(filePath))
            {
                Logger.Instance.LogString("M2401. Invalid Path: " + filePath);
                return null;
            }
            try
            {
                using (TextReader txtReader = new StreamReader(filePath))
                {
                    obj = (T)serializer.Deserialize(txtReader);
                }
                // Set only after deserialization succeeds; the protected path is not part of the
                // XML, so it has to be restored here for SaveToDisk.
                obj.filePath = filePath;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M2402. Failed loading data, " + ex.ToString());
            }
            return obj;
        }

        /// <summary>
        /// Saves the contents of the object to disk.
        /// The object must have been instantiated by BackFile.LoadFromFile first, or you must have set the file manually first.
        /// </summary>
        public virtual void SaveToDisk()
        {
            if (String.IsNullOrEmpty(filePath))
            {
                Logger.Instance.LogString("M2403. SetBackingFile must be called before saving a new object.");
                throw new InvalidOperationException("SetBackingFile must be called before saving a new object");
            }

            // Serialization goes to memory first; FileMode.Create empties an existing file only after it succeeds.
            byte[] data;
            try
            {
                using (MemoryStream buffer = new MemoryStream())
                {
                    XmlSerializer serializer = new XmlSerializer(this.GetType());
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.CheckCharacters = true;
                    settings.ConformanceLevel = ConformanceLevel.Document;
                    settings.Encoding = Encoding.UTF8;
                    XmlWriter writer = XmlWriter.Create(buffer, settings);
                    serializer.Serialize(writer, this);
                    writer.Flush();
                    data = buffer.ToArray();
                }
            }
            catch (Exception)
            {
                // The error is logged and rethrown, so the caller sees the failure.
                Logger.Instance.LogString("M2404. Failed saving data, " + filePath);
                throw;
            }
            using (FileStream stream = new FileStream(filePath, FileMode.Create))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        public void SetBackingFile(string filepath)
        {
            // An empty path is only logged and still stored; SaveToDisk then throws on it.
            if (String.IsNullOrEmpty(filepath))
            {
                Logger.Instance.LogString("M2405. Invalid path.");
            }
            filePath = filepath;
        }

        public string GetBackingFile()
        {
            // Only logged; a null or empty path is still returned.
            if (String.IsNullOrEmpty(filePath))
            {
             Logger.Instance.LogString("M2406. Invalid path.");
            }
            return filePath;
        }
    }
}
