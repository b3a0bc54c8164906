using System;

namespace AEDManager
{
    /// <summary>
    /// A time already converted to the AED's time zone, with that zone.
    /// </summary>
    public class LocalDateTime
    {
        public LocalDateTime(DateTime dateTime, TimeZoneInfo timeZone)
        {
            DateTime = dateTime;
            TimeZone = timeZone;
        }

        public DateTime DateTime { get; set; }

        public TimeZoneInfo TimeZone { get; private set; }

        public string GetLocalizedTimeZoneString()
        {
            return Globals.GetLocalizedTimeZoneString(TimeZone.Id);
        }

        public override string ToString()
        {
            return DateTime.ToString();
        }
    }
}
