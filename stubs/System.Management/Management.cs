// Stands in for Windows' WMI (System.Management), which Mono does not provide on Linux: only the members AEDManager
// calls. Win32_LogicalDisk is read from /proc/mounts, one disk per mounted file system, DeviceID and Name being the
// mount point.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public enum AuthenticationLevel { Default = 0 }

    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
        public string Authority { get; set; }
        public AuthenticationLevel Authentication { get; set; }
    }

    public class ManagementScope
    {
        /// <summary>
        /// The path and options are dropped here, unlike System.Management, whose scope keeps them
        /// and connects to that namespace; every query in this stub reads the local mounts instead.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options) { }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementPath
    {
        internal ManagementPath(string className) { ClassName = className; }
        public string ClassName { get; private set; }
    }

    public class PropertyData
    {
        internal PropertyData(object value) { Value = value; }
        public object Value { get; private set; }
    }

    public class PropertyDataCollection
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Only DeviceID, Name and DriveType are filled in, and an unknown name throws
        /// KeyNotFoundException here, whereas System.Management throws ManagementException for a
        /// property the class lacks, and its Win32_LogicalDisk also carries FreeSpace, Size,
        /// VolumeName and more.
        /// </summary>
        public PropertyData this[string propertyName] { get { return new PropertyData(values[propertyName]); } }
    }

    public class ManagementBaseObject
    {
        internal ManagementBaseObject(string className)
        {
            ClassPath = new ManagementPath(className);
            Properties = new PropertyDataCollection();
        }
        public ManagementPath ClassPath { get; private set; }
        public PropertyDataCollection Properties { get; private set; }
        public object this[string propertyName] { get { return Properties[propertyName].Value; } }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(string className) : base(className) { }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;
        internal ManagementObjectCollection(List<ManagementObject> items) { this.items = items; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }
        public string QueryString { get; set; }
    }

    public class ManagementObjectSearcher
    {
        private readonly ObjectQuery query;
        public ManagementObjectSearcher(ObjectQuery query) { this.query = query; }

        public ManagementObjectCollection Get()
        {
            // Only a bare select * from Win32_LogicalDisk is accepted, with no property list or
            // WHERE clause, both of which WQL in System.Management allows; anything else throws on
            // Get.
            Match m = Regex.Match(query.QueryString, @"^\s*select\s+\*\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!m.Success || !LogicalDisks.Is(m.Groups[1].Value))
                throw new ManagementException("Invalid query: " + query.QueryString);
            return new ManagementObjectCollection(LogicalDisks.Snapshot().Values.ToList());
        }
    }

    internal static class LogicalDisks
    {
        private const string ClassName = "Win32_LogicalDisk";

        internal static bool Is(string className) { return string.Equals(className, ClassName, StringComparison.OrdinalIgnoreCase); }

        // The mounted file systems by mount point; kernel views (proc, sysfs, cgroup ...) are no disks and are left out.
        internal static Dictionary<string, ManagementObject> Snapshot()
        {
            var disks = new Dictionary<string, ManagementObject>();
            foreach (string line in File.ReadAllLines("/proc/mounts"))
            {
                string[] f = line.Split(' ');
                string device = Unescape(f[0]), mountPoint = Unescape(f[1]);
                uint driveType = DriveType(device, mountPoint, f[2]);
                if (driveType == 0)
                    continue;
                ManagementObject disk = new ManagementObject(ClassName);
                disk.Properties.values["DeviceID"] = mountPoint;
                disk.Properties.values["Name"] = mountPoint;
                disk.Properties.values["DriveType"] = driveType;
                disks[mountPoint] = disk;
            }
            return disks;
        }

        // WMI's numbers: 2 removable, 3 local disk, 4 network, 5 compact disc, 6 RAM disk. A block device is removable
        // when the kernel flags the disk (or the disk holding the partition) removable, as it does for USB sticks.
        private static uint DriveType(string device, string mountPoint, string type)
        {
            if (type == "iso9660" || type == "udf") return 5;
            if (type == "tmpfs" || type == "ramfs") return 6;
            if (type.StartsWith("nfs") || type == "cifs" || type == "smb3") return 4;
            if (!device.StartsWith("/dev/")) return mountPoint == "/" ? 3u : 0u;
            string name = Path.GetFileName(device);
            foreach (string disk in Directory.GetDirectories("/sys/block"))
                if (Path.GetFileName(disk) == name || Directory.Exists(Path.Combine(disk, name)))
                    return File.ReadAllText(Path.Combine(disk, "removable")).Trim() == "1" ? 2u : 3u;
            return 3;
        }

        // /proc/mounts writes space, tab, newline and backslash in names as octal escapes (\040 ...).
        private static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\([0-7]{3})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 8)).ToString());
        }
    }
}
