/*
 * Lets the user choose which parts of an AED report and a rescue report to produce, then builds a
 * ReportArgs from the check boxes and combo boxes and either saves the result as a PDF or prints
 * it. A tree of CheckBoxDependencyNode mirrors the nesting of the options, so a control is enabled
 * only while every check box above it is checked and no node on its path is force-disabled. The
 * tree is recomputed whenever a linked box toggles or a selection is set. Callers set SelectedAED,
 * SelectedRescue and SetAllRescues before the user presses Create PDF or Print, and setting a
 * selection to null force-disables that report's branch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace AEDManager
{
    public partial class GenerateReportDialog : Form
    {
        /// <summary>
        /// Written only by the SelectedAED setter; copied into args.AED when the AED report box is
        /// checked.
        /// </summary>
        AED selectedAED;
        AEDRescue selectedRescue;
        /// <summary>
        /// Root of the dependency tree. It has no control and no parent, so its Enabled is true
        /// unless forced, which leaves both report check boxes free to follow only their own
        /// selection state.
        /// </summary>
        CheckBoxDependencyNode dependencies;
        /// <summary>
        /// When true, SaveOrPrint asks for all rescues and clears IncludeRescueReport instead of
        /// using the selected rescue.
        /// </summary>
        bool _includeAllRescues;

        Localize _localize;
        public GenerateReportDialog()
        {
            InitializeComponent();
            _localize = new Localize(this);
            // The tree must exist before the preference values are assigned below, because each
            // Checked assignment can raise CheckedChanged, which calls dependencies.Update.
            dependencies = new CheckBoxDependencyNode(null, null);

            CheckBoxDependencyNode aedReport = dependencies.AddChild(this.checkBoxAEDReport);
            aedReport.AddChild(this.checkBoxAEDSum);
            aedReport.AddChild(this.checkBoxAEDConfig);
            aedReport.AddChild(this.checkBoxAEDEventLog);

            CheckBoxDependencyNode rescueReport = dependencies.AddChild(this.checkBoxRescueReport);
            rescueReport.AddChild(this.checkBoxResSum);
            rescueReport.AddChild(this.checkBoxResIncident);
            rescueReport.AddChild(this.checkBoxRescueEvents);

            CheckBoxDependencyNode wfreport = rescueReport.AddChild(this.checkBoxWaveform);
            wfreport.AddChild(this.checkBoxWFPuck);
            wfreport.AddChild(this.checkBoxIncludeEvents);
            wfreport.AddChild(this.comboBoxMv);
            wfreport.AddChild(this.comboBoxSec);
            // Sub grid lines, user annotations and patient information are not in the tree, so
            // their enabled state is never changed by it.
            wfreport.AddChild(this.comboBoxG);
            //
            // Set initial values from preferences
            //
            this.checkBoxAEDReport.Checked = AppConfig.Preferences.ReportsIncludeAEDReport;
            this.checkBoxAEDSum.Checked = AppConfig.Preferences.AEDReportIncludeSummary;
            this.checkBoxAEDConfig.Checked = AppConfig.Preferences.AEDReportIncludeConfiguration;
            this.checkBoxAEDEventLog.Checked = AppConfig.Preferences.AEDReportIncludeEventLog;

            this.checkBoxRescueReport.Checked = AppConfig.Preferences.ReportsIncludeRescueReport;
            this.checkBoxResSum.Checked = AppConfig.Preferences.RescueReportIncludeSummary;
            this.checkBoxResIncident.Checked = AppConfig.Preferences.RescueReportIncludeIncidentSum;
            this.checkBoxRescueEvents.Checked = AppConfig.Preferences.RescueReportIncludeEvents;
            this.checkBoxWaveform.Checked = AppConfig.Preferences.RescueReportIncludeWaveform;
            this.checkBoxWFPuck.Checked = AppConfig.Preferences.RescueReportWaveformIncludePUCK;
            this.checkBoxSubGrids.Checked = AppConfig.Preferences.RescueReportWaveformShowSubGrids;
            this.checkBoxIncludeEvents.Checked = AppConfig.Preferences.RescueReportWaveformShowEvents;
            this.checkBoxIncludeUserEvents.Checked = AppConfig.Preferences.RescueReportWaveformShowUserEvents;
            // Each preference value must match an item listed in InitializeComponent, since these
            // combos are drop-down lists whose Text SaveOrPrint parses with int.Parse.
            this.comboBoxMv.Text = AppConfig.Preferences.RescueReportWaveformMMMV.ToString();
            this.comboBoxSec.Text = AppConfig.Preferences.RescueReportWaveformMMSec.ToString();
            // The mm/g scale is not read from preferences; it always starts at 2, one of the three
            // listed items.
            this.comboBoxG.Text = (2).ToString();

            // One pass after all values are loaded so the enabled states match them; the two null
            // selections then force-disable both report branches until the caller supplies an AED
            // or rescue.
            dependencies.Update();
            this.SelectedAED = null;
            this.SelectedRescue = null;
        }

        /// <summary>
        /// Write-only. Shows the serial and user-defined ID, clears or sets ForceDisabled on the
        /// AED report node, and refreshes the tree.
        /// </summary>
        public AED SelectedAED
        {
            set
            {
                selectedAED = value;
                if (selectedAED != null)
                {
                    labelAED.Text = selectedAED.Data.Serial + ", " + selectedAED.Configuration.Data.UserDefinedID;
                    // Find searches the tree depth-first from the root and returns the node that
                    // owns the given control.
                    dependencies.Find(checkBoxAEDReport).ForceDisabled = false;
                    dependencies.Update();
                }
                else
                {
                    labelAED.Text = _localize.LocalString("localized_string_None");
                    dependencies.Find(checkBoxAEDReport).ForceDisabled = true;
                    dependencies.Update();
                }
            }
        }

        /// <summary>
        /// Write-only. Shows the incident time converted to the owning AED's local time, and
        /// enables or force-disables the rescue report branch the same way SelectedAED does.
        /// </summary>
        public AEDRescue SelectedRescue
        {
            set
            {
                selectedRescue = value;
                if (selectedRescue != null)
                {
                    labelRescue.Text = selectedRescue.Parent.ConvertToAEDLocalTime(selectedRescue.Data.Incident.IncidentDateTime).ToString();
                    dependencies.Find(checkBoxRescueReport).ForceDisabled = false;
                    dependencies.Update();
                }
                else
                {
                    labelRescue.Text = _localize.LocalString("localized_string_None");
                    dependencies.Find(checkBoxRescueReport).ForceDisabled = true;
                    dependencies.Update();
                }
            }
        }

        public bool SetAllRescues
        {
            get { return _includeAllRescues; }
            set { _includeAllRescues = value; }
        }

        /// <summary>
        /// Shared by several check boxes. The whole tree is recomputed because one toggle can
        /// change the enabled state of any node below it.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            dependencies.Update();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Copies the dialog state into a ReportArgs, decides the header and default file name,
        /// asks for a file or a printer, then builds the report inside
        /// BackgroundTaskStatusBox.WaitFor and closes the dialog. Any cancel along the way returns
        /// and leaves the dialog open.
        /// </summary>
        public void SaveOrPrint(bool print, bool includePatientDetails)
        {
            ReportArgs args = new ReportArgs();

            args.IncludeAEDReport = false;
            args.IncludeRescueReport = false;

            if (this.checkBoxAEDReport.Checked)
            {
                args.IncludeAEDReport = true;
                args.AED = this.selectedAED;
                args.IncludeAEDSummary = this.checkBoxAEDSum.Checked;
                args.IncludeAEDConfiguration = this.checkBoxAEDConfig.Checked;
                args.IncludeAEDEventLog = this.checkBoxAEDEventLog.Checked;
            }

            // Even though we always pass a rescue, the checkbox may not be checked and we indicate which
            // rescue to include based on whethr we're setting all
            args.Rescue = selectedRescue;
            args.IncludeRescueSummary = this.checkBoxResSum.Checked;
            // A checked patient box wins; otherwise the parameter decides. With the box unchecked
            // and false passed, patient details are left out.
            args.IncludeIncidentDetails = cbBoxIncludePatientInfo.Checked? true: includePatientDetails;
            args.IncludeEventsList = this.checkBoxRescueEvents.Checked;
            // Current errors are tied to the event list and have no control of their own.
            args.IncludeCurrentErrors = args.IncludeEventsList;
            args.IncludeWaveform = this.checkBoxWaveform.Checked;
            // The combo text is the numeric scale, so "25" selected in the seconds combo gives 25
            // mm per second.
            args.MmPerSec = int.Parse(this.comboBoxSec.Text);
            args.MmPerMV = int.Parse(this.comboBoxMv.Text);
            args.MmPerG = int.Parse(this.comboBoxG.Text);
            args.IncludePuck = this.checkBoxWFPuck.Checked;
            args.ShowECGEvents = this.checkBoxIncludeEvents.Checked;
            args.ShowCustomEvents = this.checkBoxIncludeUserEvents.Checked;
            args.ShowSubGrids = this.checkBoxSubGrids.Checked;

            if (_includeAllRescues)
            {
                args.IncludeAllRescues = true;
                args.IncludeRescueReport = false;
            }
            else
            {
                // A single rescue report is requested only when a rescue has been selected.
                args.IncludeRescueReport = selectedRescue != null;
            }

            // Nothing is saved or printed unless at least one report is requested. With both
            // requested, the header and the "RescueReport_" prefix are used; with only the AED
            // report, "AEDReport_".
            if (args.IncludeAEDReport || args.IncludeRescueReport)
            {
                String defaultFileName = "RescueReport_";

                if (args.IncludeAEDReport && args.IncludeRescueReport)
                {
                    args.HeaderText = _localize.LocalString("localized_string_Rescue_Report");
                }
                else if (args.IncludeAEDReport)
                {
                    args.HeaderText = _localize.LocalString("localized_string_AED_Report");
                    defaultFileName = "AEDReport_";
                }
                else if (args.IncludeRescueReport)
                {
                    args.HeaderText = _localize.LocalString("localized_string_Rescue_Report");
                }


                SaveFileDialog sfd = null;

                if (!print)
                {
                    sfd = new SaveFileDialog();
                    sfd.AddExtension = true;
                    sfd.DefaultExt = "pdf";
                    sfd.Filter = _localize.LocalString("localized_string_PDF_Files") + "(*.pdf)|*.pdf|" 
                        + _localize.LocalString("localized_string_All_Files") + " (*.*)|*.*";
                    // The date part uses the pattern yyyyddMM, which puts the year first, then the
                    // day, then the month.
                    sfd.FileName = String.Format("{0}{1}.pdf", defaultFileName,DateTime.Now.ToString("yyyyddMM"));
                }

                // When printing, sfd stays null and the short-circuit skips ShowDialog; when
                // saving, leaving the file dialog without OK skips all remaining steps.
                if (print || sfd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Only checked when saving; a file that cannot be opened produces a message,
                    // and the dialog stays open.
                    if (sfd != null && FileIsInUse(sfd.FileName))
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_msg_Unable_Open_File", "M1901"));
                        return;
                    }
                    PrinterSettings ps = null;

                    // The printer is chosen only after the header is set, and cancelling the print
                    // dialog returns without producing anything.
                    if (print)
                    {
                        PrintDialog pd = new PrintDialog();
                        pd.UseEXDialog = true;
                        DialogResult result = pd.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            ps = pd.PrinterSettings;
                        }
                        else
                        {
                            return;
                        }
                        
                    }

                    // The lambda captures args, sfd and ps. The report is always created, then
                    // printed or saved to the full path, and the document is closed and disposed
                    // on both paths.
                    BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(() =>
                    {
                        string fname = (print) ? string.Empty : new FileInfo(sfd.FileName).FullName;
                        AEDManagerReport report = new AEDManagerReport(args.HeaderText);

                        report.CreateReport(args);
                        if (print)
                        {
                            report.PrintDoc(ps);
                        } else
                        {
                            report.Document.Save(fname);

                        }
                        report.Document.Close();
                        report.Document.Dispose();

                    }));

                    // Reached only after WaitFor returns from the report work.
                    Close();
                }
            }
        }

        /// <summary>
        /// Opening with OpenOrCreate creates an empty file when none exists yet. An IOException
        /// counts as in use; any other exception, such as an access failure, is not caught here.
        /// </summary>
        private bool FileIsInUse(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate))
                {
                    fs.Close();

                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }
        /// <summary>
        /// Both buttons clear the AED report box first, and both pass false for patient details so
        /// that only the patient check box decides that option.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            checkBoxAEDReport.Checked = false;
            SaveOrPrint(false, false);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            checkBoxAEDReport.Checked = false;
            SaveOrPrint(true, false);
        }

        /// <summary>
        /// Runs from Load, so these localized strings replace the designer text after the
        /// constructor has run.
        /// </summary>
        void LocalizeUiText()
        {
            this.buttonCancel.Text = _localize.LocalString("localized_string_Close");
            this.buttonPrint.Text = _localize.LocalString("localized_string_Print");
            
            this.checkBoxAEDEventLog.Text = _localize.LocalString("localized_string_Event_Log");
            this.checkBoxAEDConfig.Text = _localize.LocalString("localized_string_Configuration");
            this.checkBoxAEDSum.Text = _localize.LocalString("localized_string_Summary");
            this.checkBoxAEDReport.Text = _localize.LocalString("localized_string_AED_Report");

            this.labelLRescue.Text = _localize.LocalString("localized_string_Rescue");
            this.labelLAED.Text = _localize.LocalString("AED");

            this.checkBoxIncludeUserEvents.Text = _localize.LocalString("localized_string_Show_User_Added_Annotations");
            this.checkBoxIncludeEvents.Text = _localize.LocalString("localized_string_Show_Event_Annotations");
            this.checkBoxSubGrids.Text = _localize.LocalString("localized_string_Show_Sub_Grid_Lines");
            this.label1.Text = _localize.LocalString("localized_string_mm_per_sec");

            this.labelmmMv.Text = _localize.LocalString("localized_string_mm_per_mV");

            this.checkBoxWFPuck.Text = _localize.LocalString("localized_string_Show_CPR_Device_Graph");
            this.checkBoxResIncident.Text = _localize.LocalString("localized_string_Incident_Summary");
            this.checkBoxWaveform.Text = _localize.LocalString("localized_string_Waveform");
            this.checkBoxRescueEvents.Text = _localize.LocalString("localized_string_Event_List");
            this.checkBoxResSum.Text = _localize.LocalString("localized_string_Summary");
            this.checkBoxRescueReport.Text = _localize.LocalString("localized_string_Print_Rescue_Report");

            this.lblRescueReport.Text = _localize.LocalString("localized_string_Print_Rescue_Report");

            this.Text = _localize.LocalString("localized_string_Generate_Report") + "...";
        }



        private void GenerateReportDialog_Load(object sender, EventArgs e)
        {
            LocalizeUiText();
        }



        #region Helper class
        /// <summary>
        /// Tree node linking a control to the check box it depends on. A node's own Enabled is
        /// derived each time from the chain above it, while Update pushes the parent's result onto
        /// the node's control.
        /// </summary>
        internal class CheckBoxDependencyNode
        {
            Control me;
            CheckBoxDependencyNode parent;
            List<CheckBoxDependencyNode> children;

            public CheckBoxDependencyNode(CheckBoxDependencyNode parent, Control ctrl)
            {
                me = ctrl;
                this.parent = parent;
                children = new List<CheckBoxDependencyNode>();
                ForceDisabled = false;
            }

            /// <summary>
            /// Set by the selection setters to block a whole branch regardless of check box states.
            /// </summary>
            public bool ForceDisabled { get; set; }

            /// <summary>
            /// False if this node is forced off, if any ancestor is not Enabled, or if its own
            /// control is an unchecked check box; combo boxes and the root pass the last test. For
            /// example, with Rescue Report checked but Waveform unchecked, the Waveform node is not
            /// Enabled.
            /// </summary>
            public bool Enabled
            {
                get 
                {
                    if ( ForceDisabled )
                    {
                        return false;
                    }
                    if (parent != null && !parent.Enabled)
                    {
                        return false;
                    }
                    CheckBox checkBox = me as CheckBox;
                    if (checkBox != null && !checkBox.Checked)
                    {
                        return false;
                    }
                    return true;
                }
            }

            public CheckBoxDependencyNode AddChild(Control ctrl)
            {
                CheckBoxDependencyNode child = new CheckBoxDependencyNode(this, ctrl);
                children.Add(child);
                return child;
            }

            /// <summary>
            /// Returns this node or the first match among the children, searched in insertion
            /// order; null if the control is not in the subtree.
            /// </summary>
            public CheckBoxDependencyNode Find(Control ctrl)
            {
                if (me == ctrl)
                {
                    return this;
                }

                foreach (CheckBoxDependencyNode child in children)
                {
                    CheckBoxDependencyNode node = child.Find(ctrl);
                    if (node != null)
                    {
                        return node;
                    }
                }
                return null;
            }

            /// <summary>
            /// A control takes its parent's Enabled, not its own, so an unchecked box stays
            /// clickable while its children are disabled. In the Waveform example, PUCK, event
            /// annotations and the three scale combos are disabled. The forced flag then overrides,
            /// and the children are updated after this node.
            /// </summary>
            public void Update()
            {
                if (me != null && parent != null)
                {
                    me.Enabled = parent.Enabled;
                }

                if ( ForceDisabled )
                {
                    me.Enabled = false;
                }

                foreach (CheckBoxDependencyNode child in children)
                {
                    child.Update();
                }
            }
        }
        #endregion

    }
}
