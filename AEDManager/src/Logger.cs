/*
 * Writes timestamped lines to a per-session log file in a LOGS folder under the app data
 * directory, through one lazily created shared instance. The constructor names the file after the
 * start time and opens it via Resume. Pause closes the writer so later messages collect in an
 * in-memory buffer, and Resume reopens the file and replays them in order. CleanUpLogFiles
 * separately trims the folder to the 50 most recently written .log files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;

namespace AEDManager
{
    public class Logger
    {
        private const string LOG_FOLDER_NAME = "LOGS";
        private static Logger _inst;

        private System.IO.TextWriter tw;
        private string fileName;
        private bool paused;
        /// <summary>
        /// Holds messages logged while paused; Resume writes them out and then empties it.
        /// </summary>
        private List<string> buffer;

        #region singleton pattern
        public static Logger Instance
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new Logger();
                }
                return _inst;
            }
        }

        private Logger()
        {
            string logDir = System.IO.Path.Combine(Globals.AppDataDirectory.FullName, LOG_FOLDER_NAME);
            if (!Directory.Exists(logDir))
                Directory.CreateDirectory(logDir);
            
            // The name resolves to the second and uses dots instead of colons, which Windows file
            // names do not allow.
            fileName = System.IO.Path.Combine(logDir, DateTime.Now.ToString("yyyyMMdd HH.mm.ss") + ".log");
            buffer = new List<string>();
            // Starts as paused so that the guard in Resume passes and the writer is opened.
            paused = true;
            Resume();
        }
        #endregion

        public void Resume()
        {
            if (paused)
            {
                // Opening in append mode means a Resume after Pause continues the same file
                // instead of overwriting it.
                tw = new StreamWriter(fileName, true);
                // Must be cleared before the replay, or LogString would add each buffered line
                // back into the list being enumerated.
                paused = false;
                foreach (string str in buffer)
                {
                    LogString(str);
                }
                buffer.Clear();
            }
        }

        public void Pause()
        {
            tw.Close();
            tw = null;
            paused = true;
        }

        public string FileName { get { return fileName; } }

        private static object writeLock = new object();

        public void LogString(string str)
        {
            if (paused)
            {
                buffer.Add(str);
                return;
            }
            
            lock (writeLock)
            {
                // The timestamp is taken at write time, so buffered messages carry the time they
                // were replayed, not when they were logged.
                tw.WriteLine("[" + System.DateTime.Now.ToString("yyyyMMdd HH:mm:ss")
                    + @"] " + str);
                tw.Flush();
            }
        }

        public void DebugPrintln(string str)
        {
            LogString(str);
        }

        public void DumpObject(object o)
        {
            LogString(Utility.DumpObject(o));
        }

        /// <summary>
        /// Removes the oldest (last written) log files
        /// </summary>
        public void CleanUpLogFiles()
        {
            // Get log directory
            string log_Directory_Path = System.IO.Path.Combine(Globals.AppDataDirectory.FullName, LOG_FOLDER_NAME);
            if (String.IsNullOrEmpty(log_Directory_Path) || !System.IO.Directory.Exists(log_Directory_Path))
                return;

            // Get log directory info
            System.IO.DirectoryInfo log_Directory_Info = new System.IO.DirectoryInfo(log_Directory_Path);
            if (log_Directory_Info == null || !log_Directory_Info.Exists)
                return;

            // Get list of log files
            System.IO.FileInfo[] log_Files = log_Directory_Info.GetFiles("*.log");
            if (log_Files == null) return;                  // No files found, directory error, etc...
            // No need to clean up if we don't exceed the number of log files to keep
            if (log_Files.Length < 50) return;

            // Order by last write date, newest first
            var ordered_Log_Files = log_Files.OrderByDescending(x => x.LastWriteTimeUtc);
            if (ordered_Log_Files == null) return;

            // Keep the 50 newest files and delete the rest
            int i = 0;
            foreach (var fileToDelete in ordered_Log_Files)
            {
                i++;    // Iterate Count
                // The counter starts at 1, so only files past the 50 newest are deleted. With 53
                // files, the 3 oldest go.
                if (i >= 51)
                {
                    // Try to delete the log file
                    try
                    {
                        // A failure to delete, such as a locked file, is ignored, and the loop
                        // continues with the next file.
                        fileToDelete.Delete();
                    }
                    catch (Exception)
                    {
                        // Try failed, just continue looping
                    }
                }
            }
        }



    }
}
