/*
 * Holds one AED's summary record for display and XML storage. Most string properties are thin
 * views over the inherited field map: the getter returns the named field's value, or null when the
 * key is absent, and the setter writes through ModifyValueString, which expects the field to exist
 * already. Languages, Errors and LastUpdated are ordinary properties outside that map, and
 * LocalizedLanguages turns the raw Languages entries into display items.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Stores the data of an AED with its management handled by XMLFields and the XMLFieldData base.
    /// Also manages certain categories of date for summary views as its properted.
    /// </summary>
    [Serializable]
    [XmlType("aed")]
    public class AEDSummaryData : XMLFieldData
    {
        #region Properties
        /// <summary>
        /// Both lists start empty so LocalizedLanguages can iterate Languages on a newly built
        /// object; XmlSerializer also requires this public parameterless constructor.
        /// </summary>
        public AEDSummaryData()
        {
            Languages = new List<string>();
            Errors = new List<AEDError>();
        }

        /// <summary>
        /// Gets all supported languages as strings.
        /// </summary>
        public List<string> Languages { get; set; }
        /// <summary>
        /// Gets the list of errors.
        /// </summary>
        public List<AEDError> Errors { get; set; }
        /// <summary>
        /// Gets when this summary record was last updated.
        /// </summary>
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Gets LocalizedLanguages from Languages, which means:
        /// Gets a more readable and localized result from Languages, which an AED stores as raw integer codes.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<LocalizedDisplayItem> LocalizedLanguages
        {
            // Builds a new list on every read, so changes to the result do not reach Languages.
            // Each entry is parsed as an integer culture identifier and shown with that culture's
            // DisplayName. An entry that is not a number ("en" raises FormatException), lies
            // outside the Int32 range, or names no known culture keeps its raw text as both value
            // and display text. A null entry also falls into the ArgumentException branch.
            get
            {
                List<LocalizedDisplayItem> items = new List<LocalizedDisplayItem>();
                foreach (string lang in Languages)
                {
                    try
                    {
                        int i = Int32.Parse(lang);
                        CultureInfo info = new CultureInfo(i);
                        LocalizedDisplayItem disp = new LocalizedDisplayItem(lang, info.DisplayName);
                        items.Add(disp);

                    }
                    catch (FormatException) { items.Add(new LocalizedDisplayItem(lang, lang)); }
                    catch (OverflowException) { items.Add(new LocalizedDisplayItem(lang, lang)); }
                    catch (ArgumentException) { items.Add(new LocalizedDisplayItem(lang, lang)); }
                }
                return items;
            }
        }
        /// <summary>
        /// Serialized as its own element alongside the field map, so reading it back runs this
        /// setter against the AEDSerial field.
        /// </summary>
        public string Serial
        {
            get { return GetValueString("AEDSerial"); }
            set { ModifyValueString("AEDSerial", value); }
        }
        /// <summary>
        /// XmlIgnore keeps this property out of the serialized elements, as with CodeVer below; any
        /// RescueReady entry still travels inside the field map.
        /// </summary>
        [XmlIgnore]
        public string RescueReady
        {
            get { return GetValueString("RescueReady"); }
            set { ModifyValueString("RescueReady", value); }
        }
        public string HardwareVersion
        {
            get { return GetValueString("HardwareVersion"); }
            set { ModifyValueString("HardwareVersion", value); }
        }
        public string BatteryModelNumber
        {
            get { return GetValueString("BatteryModelNumber"); }
            set { ModifyValueString("BatteryModelNumber", value); }
        }
        public string BatteryInstallationDate
        {
            get { return GetValueString("BatteryInstallationDate"); }
            set { ModifyValueString("BatteryInstallationDate", value); }
        }
        public string Model
        {
            get { return GetValueString("AEDModel"); }
            set { ModifyValueString("AEDModel", value); }
        }
        public string FirmwareVer
        {
            get { return GetValueString("FirmwareVersion"); }
            set { ModifyValueString("FirmwareVersion", value); }
        }
        public string SoftwareAcquiredVer
        {
            get { return GetValueString("SoftwareAcquiredVer"); }
            set { ModifyValueString("SoftwareAcquiredVer", value); }
        }
        [XmlIgnore]
        public string CodeVer
        {
            get { return GetValueString("CodeVersion"); }
            set { ModifyValueString("CodeVersion", value); }
        }
        public string DefaultLanguage
        {
            get { return GetValueString("default_language"); }
            set { ModifyValueString("default_language", value); }
        }
        public string AlternateLanguage
        {
            get { return GetValueString("alternate_language"); }
            set { ModifyValueString("alternate_language", value); }
        }
        /// <summary>
        /// Returns the field object itself rather than its value. The result is null when the key
        /// is missing or holds a different field type. Having no setter, it is not written as a
        /// separate element.
        /// </summary>
        public XMLFieldString BatteryCapacityRemaining
        {
            get
            {
                return this.Get("BatteryCapacityRemaining") as XMLFieldString;
            }
        }
        #endregion
    }
}
