using System;
using System.Xml.Serialization;

namespace AEDManager
{
    /// <summary>
    /// One entry of the AED's ERRORS.ADX: error ID, occurrence count, severity, the time in
    /// seconds since Globals.EPOCH and four values.
    /// </summary>
    public class AEDError
    {
        public int ID { get; set; }
        public int NoCC { get; set; }
        public int Sev { get; set; }
        public ulong Sec { get; set; }
        public ulong V1 { get; set; }
        public ulong V2 { get; set; }
        public ulong V3 { get; set; }
        public ulong V4 { get; set; }

        [XmlIgnore]
        public DateTime Time
        {
            get { return Globals.EPOCH.AddSeconds(Sec); }
        }
    }
}
