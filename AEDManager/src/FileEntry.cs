/*
 * Describes one file in a rescue package by name, type and path, with equality based on the path
 * alone. IsValid checks that the path exists and ends in a three-character extension.
 * ReplaceBaseDirectoryName moves the stored path from one base folder to another without touching
 * the disk.
 */
using System;
using System.IO;

namespace AEDManager
{
    /// <summary>
    /// Holds information about a specific file in a rescue package
    /// </summary>
    public class FileEntry
    {
        public string Name;
        public string Type;
        public string lastModified;

        private string m_Path;
        /// <summary>
        /// The setter is protected, so only FileEntry and classes derived from it can change the
        /// path.
        /// </summary>
        public string Path
        {
            get
            {
                return m_Path;
            }
            protected set
            {
                m_Path = value;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is FileEntry == false)
            {
                return false;
            }
    
            FileEntry fileEntry = (FileEntry)obj;
            if (fileEntry == null)
            {
                return false;
            }
            // The paths must both be null or equal under string.Compare, which is case-sensitive,
            // so C:\a.res and C:\A.RES differ. Name, Type and lastModified are not compared.
            if ((fileEntry.Path == null) != (Path == null) || (Path != null && (fileEntry.Path.Length != Path.Length || (string.Compare(fileEntry.Path, Path)) != 0)))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Returns the same value for every entry, which stays consistent with the path-based
        /// Equals. Hashed collections then tell entries apart through Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
             return 0;
        }

        public override string ToString()
        {
            return Name +"  " +Type;
        }

        public bool IsValid()
        {
            FileInfo fileInfo;
            DirectoryInfo dirInfo;
            string extension;
            try
            {
                //Valid name, existing file
                if (string.IsNullOrEmpty(Name))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(m_Path))
                {
                    return false;
                }
                Logger.Instance.DebugPrintln("Checking for " + m_Path);
                
                fileInfo = new FileInfo(Path);
                if (fileInfo == null)
                {
                    Logger.Instance.DebugPrintln("Invalid file info null");
                    return false;
                }
                // The existence test passes if Path names either a file or a directory.
                dirInfo = new DirectoryInfo(Path);
                // A matching file exists
                if (!fileInfo.Exists && !dirInfo.Exists)
                {
                    Logger.Instance.DebugPrintln("FileEntry::IsValidfile check doesn't exist");
                    return false;
                }
                Logger.Instance.DebugPrintln("File exists as a file or a dir");
                extension = fileInfo.Extension;
                // Length 4 means a dot plus three characters, so r.res passes, while a.json, a.rs
                // or a directory with no extension fails.
                if (extension.Length != 4)
                {
                    Logger.Instance.DebugPrintln("Not valid extension... maybe a directory: " + fileInfo.Extension);
                    return false;
                }
            } catch (Exception e)
            {
                // Any exception, such as a malformed path rejected by FileInfo, is logged and
                // gives false.
                Logger.Instance.LogString("M2470. IsValidFile. " +e.ToString());
                return false;
            }

            return true;
        }

        public virtual void ReplaceBaseDirectoryName(string oldDirectory, string newDirectory)
        {
            if (string.IsNullOrEmpty(m_Path))
            {
                Logger.Instance.LogString("M2462. Invalid file");
                return;
            }
            // A path equal to oldDirectory is the folder itself and is left unchanged. This check
            // also makes sure the path is longer than oldDirectory when it is indexed below.
            if (string.Compare(m_Path, oldDirectory) == 0)
            {
                return;
            }
            if (m_Path.IndexOf(oldDirectory) != 0)
            {
                return;
            }
            // The prefix must end at a directory boundary, not inside a sibling's name.
            char lastOld = oldDirectory.Length > 0 ? oldDirectory[oldDirectory.Length - 1] : System.IO.Path.DirectorySeparatorChar;
            // Example: with oldDirectory C:\Data\A, the path C:\Data\A1\r.res is skipped because
            // neither 'A' nor '1' is a separator, while C:\Data\A\r.res passes. An oldDirectory
            // ending in a separator passes at once.
            char nextChar = m_Path[oldDirectory.Length];
            if (!IsSeparator(lastOld) && !IsSeparator(nextChar))
            {
                return;
            }

            // The part below oldDirectory, subfolders included, is kept under newDirectory.
            string relativePath = Path.Substring(oldDirectory.Length).TrimStart(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            // Example: C:\Data\A\sub\r.res, with oldDirectory C:\Data\A and newDirectory D:\B,
            // becomes D:\B\sub\r.res.
            string newFileName = System.IO.Path.Combine(newDirectory, relativePath);
            Path = newFileName;
        }

        private static bool IsSeparator(char c)
        {
            return c == System.IO.Path.DirectorySeparatorChar || c == System.IO.Path.AltDirectorySeparatorChar;


        }
    }
}
