using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Ionic.Zlib;

namespace AEDManager
{
    /// <summary>
    /// Helpers shared by the program: bit masks of the rescue format, the .gz export files,
    /// the administrator password hash and logging.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The waveform shows normal (true) or the alternative graph mode (false).
        /// </summary>
        public static bool graphModeNormal = true;

        /// <summary>
        /// The bits of value under mask, shifted down to bit 0. For example value 0x5A30 with
        /// mask 0x0FF0 gives 0xA3.
        /// </summary>
        public static int ApplyMask(int value, int mask)
        {
            if (mask == 0)
                return 0;
            int shift = 0;
            while (((mask >> shift) & 1) == 0)
                shift++;
            return (value & mask) >> shift;
        }

        /// <summary>
        /// The number of bits a mask holds: the width of the field ApplyMask returns.
        /// </summary>
        public static int FindMaskDigits(int mask)
        {
            int digits = 0;
            for (uint m = (uint)mask; m != 0; m >>= 1)
                digits += (int)(m & 1);
            return digits;
        }

        /// <summary>
        /// The drive's volume label. Mono on Linux gives the mount point as DriveInfo.VolumeLabel, so
        /// there it is the file system's label, as blkid reads it (not from its cache, which keeps a
        /// reused loop device's old label) from the device that /proc/mounts lists at the drive's
        /// root (the last mount there wins). Empty when none is found.
        /// </summary>
        public static string VolumeLabel(DriveInfo drive)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
                return drive.VolumeLabel;
            string device = null;
            foreach (string line in File.ReadAllLines("/proc/mounts"))
            {
                string[] fields = line.Split(' ');
                if (fields.Length > 1 && Regex.Replace(fields[1], @"\\([0-7]{3})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 8)).ToString()) == drive.RootDirectory.FullName)
                    device = fields[0];
            }
            if (device == null)
                return "";
            ProcessStartInfo blkid = new ProcessStartInfo("blkid", "-c /dev/null -s LABEL -o value \"" + device + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(blkid))
            {
                string label = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return label;
            }
        }

        public static bool ByteArrayEquals(byte[] a, byte[] b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The public fields and properties of an object, one "name = value" per line.
        /// </summary>
        public static string DumpObject(object o)
        {
            if (o == null)
                return "null";
            StringBuilder sb = new StringBuilder(o.GetType().FullName);
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                sb.AppendLine().Append(f.Name).Append(" = ").Append(f.GetValue(o));
            foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.CanRead && p.GetIndexParameters().Length == 0)
                    sb.AppendLine().Append(p.Name).Append(" = ").Append(p.GetValue(o, null));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The stored form of the administrator password: its SHA-256 hash in Base64.
        /// </summary>
        public static string Encrypt_Password(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        public static void LogException(Exception ex)
        {
            Logger.Instance.LogString(ex.ToString());
        }

        public static bool IsExpectedExtNoCase(string path, string ext)
        {
            return path != null && path.EndsWith(ext, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The path without the given extension, or null when it does not end with it.
        /// </summary>
        public static string RemoveExtenstionNoCase(string path, string ext)
        {
            return IsExpectedExtNoCase(path, ext) ? path.Substring(0, path.Length - ext.Length) : null;
        }

        /// <summary>
        /// The path with its extension oldExt swapped for newExt; a path without oldExt is
        /// returned as it is.
        /// </summary>
        public static string ReplaceFileExtension(string path, string oldExt, string newExt)
        {
            return IsExpectedExtNoCase(path, oldExt) ? RemoveExtenstionNoCase(path, oldExt) + newExt : path;
        }

        /// <summary>
        /// Compresses an exported .xml file into the .gz file of the same name, keeping name in
        /// the gzip header, and deletes the .xml.
        /// </summary>
        public static void ZipExportedFile(string fullName, string name)
        {
            string gzName = ReplaceFileExtension(fullName, ".xml", ".gz");
            using (FileStream input = File.OpenRead(fullName))
            using (FileStream output = File.Create(gzName))
            using (GZipStream gz = new GZipStream(output, CompressionMode.Compress))
            {
                gz.FileName = name;
                input.CopyTo(gz);
            }
            File.Delete(fullName);
        }

        /// <summary>
        /// Unpacks a .gz export beside it, under its name without ".gz". A bad archive throws
        /// before anything is written.
        /// </summary>
        public static void UnZipExportedFile(string gzFullName)
        {
            using (FileStream input = File.OpenRead(gzFullName))
            using (GZipStream gz = new GZipStream(input, CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                gz.CopyTo(output);
                File.WriteAllBytes(RemoveExtenstionNoCase(gzFullName, ".gz"), output.ToArray());
            }
        }
    }

    public static class Utils
    {
        public static short ByteSwap16(short value)
        {
            return (short)(((value & 0xFF) << 8) | ((value >> 8) & 0xFF));
        }
    }

    public static class AppUtility
    {
        /// <summary>
        /// Index of each image in the tree views' image lists.
        /// </summary>
        public enum UINodeImageType
        {
            AEDData = 2,
        }
    }
}
