/*
 * Holds whether a unit is rescue ready, plus a growing list of alert texts.
 */
using System.Collections.Generic;

namespace AEDManager
{
    public class AEDStatus
    {
        public bool RescueReady;
        public List<string> Alerts;

        public AEDStatus()
        {
            Alerts = new List<string>();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so Alerts exists before RescueReady is set.
        /// </summary>
        public AEDStatus(bool rescueReady) : this()
        {
            RescueReady = rescueReady;
        }

        public void AddAlert(string text)
        {
            Alerts.Add(text);
        }
    }
}
