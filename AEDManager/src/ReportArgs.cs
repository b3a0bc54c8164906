/*
 * Options for building a report: an AED and a rescue, each with flags that pick which sections to
 * include, plus waveform scale and event display settings. Because it is a struct, any flag left
 * unset defaults to false and each scale field defaults to 0.
 */
namespace AEDManager
{
    public struct ReportArgs
    {
        public string HeaderText;
        public AED AED;
        public bool IncludeAEDReport;
        public bool IncludeAEDSummary;
        public bool IncludeAEDConfiguration;
        public bool IncludeAEDEventLog;

        public AEDRescue Rescue;
        public bool IncludeRescueReport;
        public bool IncludeRescueSummary;
        public bool IncludeIncidentDetails;
        public bool IncludeEventsList;


        public bool IncludeWaveform;      
        public int MmPerSec;
        public int MmPerMV;
        public int MmPerG;
        public bool IncludePuck;
        public bool ShowECGEvents;
        public bool ShowPUCKEvents;
        public bool ShowCustomEvents;
        public bool ShowSubGrids;
        public bool IncludeAllRescues;
        public bool IncludeCurrentErrors;
        
    };
}
