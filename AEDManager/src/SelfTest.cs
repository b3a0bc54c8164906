/*
 * Fills two lists for one AED: its self tests and its current errors. Setting AED, Errors or Data
 * each rebuilds both lists from scratch through UpdateUI. The three may therefore be set in any
 * order, and the lists always show whatever has been set so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Lists an AED's self tests and its current errors. The self tests are the completed
    /// "Selftest" events of the AED's event log (as in the self-test history report) followed by
    /// any SelfTestData in Data.
    /// </summary>
    public partial class SelfTest : UserControl
    {
        private AED _aed;
        private List<AEDError> _errors;
        private List<SelfTestData> _data;
        private Localize _localize;

        public SelfTest()
        {
            InitializeComponent();
            _localize = new Localize(this);
        }

        public AED AED
        {
            set
            {
                _aed = value;
                UpdateUI();
            }
        }

        public List<AEDError> Errors
        {
            get { return _errors; }
            set
            {
                _errors = value;
                UpdateUI();
            }
        }

        public List<SelfTestData> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                UpdateUI();
            }
        }

        private void UpdateUI()
        {
            // Both lists are cleared first, so a repeated call does not leave duplicate rows.
            listViewSelfTests.Items.Clear();
            listViewErrors.Items.Clear();

            if (_aed != null && _aed.EventLogData != null && _aed.EventLogData.EventDataList != null)
            {
                // Only shown events are taken, in log order by entry number rather than by time.
                foreach (EventMetaData ev in _aed.EventLogData.EventDataList.Where(x => x.ShowEvent == 1 && x.EventName == "Selftest").OrderBy(x => x.EntryNumber))
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (Events_SubInfo sub in ev.GsaSubInfoList)
                    {
                        // Sub-infos that lack a name or a value, or are marked hidden, add nothing
                        // to the details.
                        if (sub.Name != null && sub.EnumValue != null && sub.Show == 1)
                            sb.Append(_localize.GetEventLogString(sub.Name.TrimEnd()) + " " + _localize.GetEventLogString(sub.EnumValue) + "  ");
                    }
                    string details = sb.ToString().Trim();
                    // The completed check compares localized text, so it matches whatever the
                    // current language gives for Completed. Events whose details lack that word
                    // are left out.
                    if (details.Contains(_localize.GetEventLogString("Completed")))
                    {
                        // Event timestamps are seconds since Globals.EPOCH and are shown in the
                        // AED's own time zone.
                        ListViewItem item = listViewSelfTests.Items.Add(_aed.ConvertToAEDLocalTime(Globals.EPOCH.AddSeconds(ev.Timestamp)).ToString());
                        item.SubItems.Add(_localize.GetEventLogString(ev.EventName));
                        item.SubItems.Add(details);
                    }
                }
            }

            if (_data != null)
            {
                // SelfTestData rows are appended after the log rows, unsorted and unfiltered, and
                // their TimeStamp is shown without any time zone conversion.
                foreach (SelfTestData st in _data)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (SelfTestTest test in st.Tests)
                        sb.Append(_localize.GetEventLogString(test.Name) + " " + _localize.GetEventLogString(test.Result.ToString()) + "  ");
                    ListViewItem item = listViewSelfTests.Items.Add(st.TimeStamp.ToString());
                    item.SubItems.Add(_localize.GetEventLogString(st.Type.ToString()));
                    item.SubItems.Add(sb.ToString().Trim());
                }
            }

            // The newest errors come first, IDs in hex, as in the current errors report.
            if (_aed != null && _errors != null)
            {
                // The AED is needed for the time conversion, so without it the error list stays
                // empty even when Errors is set.
                foreach (AEDError err in _errors.OrderByDescending(x => x.Time))
                {
                    ListViewItem item = listViewErrors.Items.Add(_aed.ConvertToAEDLocalTime(err.Time).ToString());
                    // For example, ID 255 shows as 0xFF.
                    item.SubItems.Add("0x" + err.ID.ToString("X"));
                }
            }
        }

        /// <summary>
        /// Sets the headings through the same Localize instance that is used for the event strings;
        /// both Date/Time columns share one key.
        /// </summary>
        public void LocalizeUiText()
        {
            labelSelfTests.Text = _localize.LocalString("localized_string_Selftest_History");
            labelErrors.Text = _localize.LocalString("localized_string_Current_Errors");
            chSTDateTime.Text = _localize.LocalString("localized_string_Date_Time");
            chSTSelfTest.Text = _localize.LocalString("localized_string_Seltest");
            chSTDetails.Text = _localize.LocalString("localized_string_Details");
            chErrDateTime.Text = _localize.LocalString("localized_string_Date_Time");
            chErrID.Text = _localize.LocalString("localized_string_Error_ID");
        }
    }
}
