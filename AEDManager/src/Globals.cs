using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace AEDManager
{
    /// <summary>
    /// Values shared by the whole program: the time base of the AED's tick counts, the data
    /// folder, the configuration key order and the AED time zones.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Ticks, battery dates and RTC times on the AED count from here (seconds or days).
        /// </summary>
        public static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static readonly CultureInfo EnglishUSCulture = new CultureInfo("en-US");

        /// <summary>
        /// Key order of the last configuration read, used to decode rescue config snapshots.
        /// </summary>
        public static List<string> ConfigKeysList = new List<string>();

        /// <summary>
        /// Secret shared with the device that prefixes the hashed configuration files. It is not
        /// part of this code.
        /// </summary>
        public static string Sha1key = "";

        /// <summary>
        /// The AED's time zone IDs, minutes from UTC, and their display text.
        /// </summary>
        public static readonly Dictionary<int, string> UTCLocalizedMap = BuildUTCLocalizedMap();

        /// <summary>
        /// The program's data folder under the user's application-data folder, created once when
        /// the class is first used.
        /// </summary>
        public static readonly DirectoryInfo AppDataDirectory = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AEDManager"));

        private static Dictionary<int, string> BuildUTCLocalizedMap()
        {
            Dictionary<int, string> map = new Dictionary<int, string>();
            // The whole hours, then the offsets with minutes that ConfigControl.CalculateBaseMinutes reads.
            foreach (int minutes in Enumerable.Range(-12, 27).Select(hours => hours * 60).Concat(new[] { -570, -210, 210, 270, 330, 345, 390, 525, 570, 630, 765 }))
            {
                map.Add(minutes, minutes == 0 ? "(UTC)" : "(UTC" + (minutes < 0 ? "-" : "+") + (Math.Abs(minutes) / 60).ToString("00") + ":" + (Math.Abs(minutes) % 60).ToString("00") + ")");
            }
            return map;
        }

        public static TimeZoneInfo GetTimeZoneFromTZID(int id)
        {
            string name;
            if (!UTCLocalizedMap.TryGetValue(id, out name))
            {
                return null;
            }
            return TimeZoneInfo.CreateCustomTimeZone(id.ToString(CultureInfo.InvariantCulture), TimeSpan.FromMinutes(id), name, name);
        }

        /// <summary>
        /// Display text of a time zone made by GetTimeZoneFromTZID; any other zone shows as UTC.
        /// </summary>
        public static string GetLocalizedTimeZoneString(string timeZoneId)
        {
            int id;
            string name;
            if (int.TryParse(timeZoneId, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) && UTCLocalizedMap.TryGetValue(id, out name))
            {
                return name;
            }
            return UTCLocalizedMap[0];
        }

        public static LocalDateTime ConvertToAEDLocalTime(DateTime utcTime, int timeZoneId)
        {
            TimeZoneInfo info = GetTimeZoneFromTZID(timeZoneId) ?? TimeZoneInfo.Utc;
            return new LocalDateTime(TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), info), info);
        }

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        /// <summary>
        /// Keeps Windows from going to standby during a long transfer; other systems have no
        /// such call.
        /// </summary>
        public static void PreventAutoStandby()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED);
        }

        public static void AllowAutoStandby()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetThreadExecutionState(ES_CONTINUOUS);
        }
    }
}
