/*
 * Holds everything read for a single rescue: configuration, summary, incident, events, battery,
 * self-test, ECG, puck and extended data, plus save times, error flags and the rescue number.
 * Parent links run from the data to its AEDRescue and from each event to the data, so SetOnAed can
 * report to the owning AED. GetRescueFileName builds the stored name from the incident time and
 * ID, the rescue number and the snapshot UTC offset. GetShockEnergyAndImpedance matches a shock
 * offset to a nearby biphasic annotation and decodes the target energy, delivered energy and
 * impedance from it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace AEDManager
{
    [Serializable]
    public class AEDRescueData : XmlSerializable
    {
        AEDRescue _parent;
        /// <summary>
        /// XmlIgnore keeps this back-reference out of XML. The setter relinks every event so each
        /// one can reach this data, and a null Events list is skipped.
        /// </summary>
        [XmlIgnore]
        public AEDRescue Parent  
        {
            get { return _parent; }
            set {
                    _parent = value;
                    if (Events != null)
                    {
                        foreach(RescueMetaData rmd in Events) {
                            rmd.Parent = this;
                        }
                    }
                }
        }

        public AEDConfigurationData ConfigData;    // Configuration
        public AEDSummaryData AEDData;    // AED Summary information
        public IncidentData Incident;    // Incidient information
        public PatientDemographics Demographics;  // Patient demographics information
        public List<RescueMetaData> Events;                                
        public BATTERY_INFO_LOG_DATA BatteryInfo;
        public SelfTestData SelfTest;
        public ECGData ECGData;
        public PuckData PuckData;
        public ExtendedData ExtendedData;

        public DateTime? LastModified = null;
        public DateTime? Created = null;

		public bool RescueReadError;

		public bool SnapShotDataError;
		public int SnapShotUTCOffset;

        public int NumOFShocks;

        public int RescueNum;

        /// <summary>
        /// Left out of XML serialization; change it through SetOnAed so the owning AED also learns
        /// the state.
        /// </summary>
        [XmlIgnore]
        public bool IsOnAED;

        public void SetOnAed(bool isResOnAed)
        {
            this.IsOnAED = isResOnAed;
            // Both links must be set; a rescue without an owner or an AED only updates its own
            // flag.
            if (Parent != null && Parent.Parent != null)
            {
                Parent.Parent.SetRescueOnAedState(RescueNum, isResOnAed);
            }
        }

        public string GetRescueFileName(string userID)
        {
            RescueFileNameHandler rnh = new RescueFileNameHandler();

            string rfn =  rnh.GenerateRescueFilename(this.Incident.IncidentDateTime, this.Incident.IncidentID, RescueNum, SnapShotUTCOffset);
            // On failure the user is told, and the empty string is still returned, so callers must
            // check it.
            if (string.IsNullOrEmpty(rfn))
            {
                Logger.Instance.LogString("Failed generating rescue file name: "
                    + this.Incident.IncidentDateTime.ToLongTimeString()
                    + this.Incident.IncidentID + this.RescueNum.ToString());

                MessageBox.Show(Localize.LocalMessage("localized_msg_Could_not_find_file"));

            }

            return rfn;
        }

		public bool GetShockEnergyAndImpedance(ref int target, ref int energy, ref int impedance, List<RescueMetaData> biphasicanns, int offset)
		{
            // calculate the accepted limits
            int delta = 125;
            // Example: an offset of 1000 gives an open window from 875 to 1125, so annotation
            // offsets 876 to 1124 match; an offset of 125 or less fails here.
            int minTime = offset - delta;

            // check for bad limits
            if (minTime <= 0)
            {
                return false;
            }
                        

			// find the first biphasic annotation within the accepted limits around the shock delivery
			foreach (RescueMetaData annotation in biphasicanns)
			{
				int ofs = annotation.DataOffset;
				if (ofs > minTime &&
					ofs < (offset + delta))
				{
					return CalculateEnergyImpedance(ref target, ref energy, ref impedance, annotation);
				}
			}
			// Returns false without changing the outputs when no annotation falls in the window.
			return false;
		}


		private bool CalculateEnergyImpedance(ref int tgt, ref int engy, ref int imp, RescueMetaData biphasicann)
		{
			RescueAnnotationBiphasic rescueAnnBiphasic = new RescueAnnotationBiphasic(biphasicann);
			if (rescueAnnBiphasic == null)
			{
				Logger.Instance.LogString("M2643. Failed creating RescueAnnotationBiphasic");
				return false;
			}
			// The target is written before decoding, so it is set even when energy and impedance
			// end up as -1; the method returns true in both cases.
			tgt = rescueAnnBiphasic.Target_Charge_Engergy_J;

			if ( rescueAnnBiphasic.GetEnergyImpedance(ref engy, ref imp) == false )
			{
				engy = -1;
				imp= -1;
			}

			return true;

		}

    }
}
