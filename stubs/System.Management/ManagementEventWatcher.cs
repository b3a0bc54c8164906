// Stands in for Windows' WMI (System.Management) event watching: polls Win32_LogicalDisk (see Management.cs) every
// WithinInterval and raises __InstanceCreationEvent / __InstanceDeletionEvent / __InstanceModificationEvent with the
// disk as TargetInstance, filtered by the query's "TargetInstance.Property = value" terms.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent) { NewEvent = newEvent; }
        public ManagementBaseObject NewEvent { get; private set; }
    }

    public class WqlEventQuery
    {
        public string EventClassName { get; set; }
        public string Condition { get; set; }
        public TimeSpan WithinInterval { get; set; }
    }

    public class ManagementEventWatcher
    {
        private readonly WqlEventQuery query;
        private ManualResetEvent stop;
        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query) { this.query = query; }
        /// <summary>
        /// The scope is ignored, unlike in System.Management.
        /// </summary>
        public ManagementEventWatcher(ManagementScope scope, WqlEventQuery query) { this.query = query; }

        public void Start()
        {
            Match isa = Regex.Match(query.Condition ?? "", @"TargetInstance\s+ISA\s+'(\w+)'", RegexOptions.IgnoreCase);
            if (!isa.Success || !LogicalDisks.Is(isa.Groups[1].Value))
                throw new ManagementException("Invalid query: " + query.Condition);
            // Only equality terms are read, and all of them must match; OR and other WQL operators
            // are not honored as they are in WMI.
            MatchCollection terms = Regex.Matches(query.Condition, @"TargetInstance\.(\w+)\s*=\s*'?([^'\s]*)'?", RegexOptions.IgnoreCase);
            ManualResetEvent stopped = stop = new ManualResetEvent(false);
            Dictionary<string, ManagementObject> before = LogicalDisks.Snapshot();
            Thread poll = new Thread(() =>
            {
                while (!stopped.WaitOne(query.WithinInterval))
                {
                    Dictionary<string, ManagementObject> now = LogicalDisks.Snapshot();
                    foreach (var disk in before)
                        if (!now.ContainsKey(disk.Key)) Raise("__InstanceDeletionEvent", disk.Value, terms);
                    foreach (var disk in now)
                    {
                        ManagementObject old;
                        if (!before.TryGetValue(disk.Key, out old)) Raise("__InstanceCreationEvent", disk.Value, terms);
                        else if (!old["DriveType"].Equals(disk.Value["DriveType"])) Raise("__InstanceModificationEvent", disk.Value, terms);
                    }
                    before = now;
                }
            });
            poll.IsBackground = true;
            poll.Start();
        }

        public void Stop()
        {
            if (stop != null)
                stop.Set();
            stop = null;
        }

        private void Raise(string eventClass, ManagementObject disk, MatchCollection terms)
        {
            if (query.EventClassName != "__InstanceOperationEvent" && query.EventClassName != eventClass)
                return;
            foreach (Match term in terms)
                if (Convert.ToString(disk[term.Groups[1].Value]) != term.Groups[2].Value)
                    return;
            ManagementBaseObject e = new ManagementBaseObject(eventClass);
            // WMI's modification event also carries PreviousInstance; this stub sets only
            // TargetInstance.
            e.Properties.values["TargetInstance"] = disk;
            EventArrived?.Invoke(this, new EventArrivedEventArgs(e));
        }
    }
}
