/*
 * Drives the main window's shutdown, device and rescue selection, and the diagnostic, factory and
 * report handlers of FrmMain. A click in the device tree goes through TreeViewAEDs_BeforeSelect to
 * ChangeToAED, which loads the device from backingStore, rebuilds the rescue tree and calls
 * SelectedAEDChanged to refresh the labels, the configuration, self-test and factory views and the
 * tab set. A click in the rescue tree goes through ChangeToRescue, which loads that rescue and
 * calls SelectedRescueChanged to fill the rescue detail views. The shared fields m_selectedAED,
 * m_selectedRescue, m_LastSelectedAED and m_lastSelectedRescue hold the current and previous
 * selections across these calls. The device's StateChanged event re-runs SelectedAEDChanged on the
 * UI thread.
 */
using AEDManagerCore;
using Obretec.PDFOne;
using Obretec.PDFOne.PDFPrinter;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AEDManager
{
    public partial class FrmMain : Form
    {
        #region Form management

        /// <summary>
        /// Offers to save the configuration only when it is dirty and the device is connected and
        /// ready. If saving throws, the user picks between staying open and exiting without the
        /// save. Otherwise it stops drive watching, cleans up log files and ends the application.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each link of the chain is checked before the next is dereferenced. A device that is
            // missing configuration data, or that is not connected and ready, skips the prompt
            // entirely.
            if (m_selectedAED != null && m_selectedAED.Configuration != null && m_selectedAED.Configuration.Data != null && m_selectedAED.Configuration.Data.Dirty && m_selectedAED.IsConnectedAndReady)
            {
                string title1 = _localize.LocalString("localized_msg_AED_Config_Modified");
                string title2 = _localize.LocalString("localized_string_Save") + "?";
                if (MessageBox.Show(title1, title2, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        m_selectedAED.Configuration.Save();
                    }
                    catch (Exception ex)
                    {
                        title1 = Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1001");
                        title2 = _localize.LocalString("localized_string_Exit");
                        string title3 = ". " + _localize.LocalString("localized_msg_exit_anyway");
                        Logger.Instance.LogString("M1075. " + title1 + title2);
                        // Answering No cancels the close and returns at once, so drive watching
                        // and log cleanup are skipped and the window stays open. Answering Yes
                        // falls through to the normal shutdown steps.
                        if(MessageBox.Show(title1 + ex.Message + title2, title3, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            // backingStore is checked for null before use.
            if (backingStore != null)
            {
                backingStore.StopWatchingDrives();
            }

            Logger.Instance.CleanUpLogFiles();
            // This runs only when the close was not cancelled above.
            Application.Exit();
        }

        /// <summary>
        /// Rebuilds the whole device detail area from m_selectedAED. It fills the labels, reloads
        /// the rescue tree, and then refreshes the tab pages, configuration, event log, self-test
        /// and factory views in that order. Finally it switches to the summary tab.
        /// </summary>
        private void SelectedAEDChanged()
        {
            // With no device selected, the detail panel is hidden and nothing further is
            // refreshed.
            if(m_selectedAED == null)
            {
                panel4.Visible = false;
                return;
            }

            panel4.Visible = true;

            // Admin buttons in the configuration control are enabled only when the device is both
            // connected and ready.
            if (m_selectedAED != null && m_selectedAED.IsConnectedAndReady)
            {
                this.configControlAED.EnableAdminButtons(true);
            }
            else
            {
                this.configControlAED.EnableAdminButtons(false);
            }
            if (m_selectedAED == null)
            {
                labelAEDModel.Text = String.Empty;
                labelAEDSerial.Text = String.Empty;
                labelNumRescues.Text = String.Empty;
                labelAEDUserDef.Text = String.Empty;
                labelBatInstallDT.Text = String.Empty;
                labelBatType.Text = String.Empty;
                batteryIconAED.BatteryPercentage = 0;
                m_selectedRescue = null;
            }
            else
            {
                // Clearing eventLogLoaded marks the event log as not yet loaded for this device.
                // m_LastSelectedAED records the device so TreeViewAEDs_BeforeSelect can offer to
                // save its edits when the user moves away.
                eventLogLoaded = false;
                m_LastSelectedAED = m_selectedAED;
                this.configControlAED.SelectedAEDChanged = true;
                labelAEDModel.Text = m_selectedAED.Data.Model;
                labelAEDSerial.Text = m_selectedAED.Data.Serial;
                labelNumRescues.Text = m_selectedAED.RescueList.Count().ToString();
                labelAEDUserDef.Text = m_selectedAED.Configuration.Data.UserDefinedID;
                labelFirmwareVersion.Text = m_selectedAED.Data.FirmwareVer;
                // BatteryInstallationDate is a day count, held as a string, that is added to
                // Globals.EPOCH. For example, "10" shows the date ten days after the epoch.
                // Double.Parse throws on text that is not a number.
                labelBatInstallDT.Text = Globals.EPOCH.AddDays(Double.Parse(m_selectedAED.Data.BatteryInstallationDate)).ToShortDateString();
                labelBatType.Text = m_selectedAED.Data.BatteryModelNumber;

                treeViewRescues.Nodes.Clear();
                this.UpdateRescues();

                labelBatInstallDT.Text = Globals.EPOCH.AddDays(Double.Parse(m_selectedAED.Data.BatteryInstallationDate)).ToShortDateString();
                labelBatType.Text = m_selectedAED.Data.BatteryModelNumber;
                // The remaining capacity value is turned into text and parsed back as a double for
                // the battery icon.
                batteryIconAED.BatteryPercentage = Double.Parse(m_selectedAED.Data.BatteryCapacityRemaining.Value.ToString());

                var status = m_selectedAED.Status;
                // Shutdown, eject and clear-rescues require only IsConnected, not
                // IsConnectedAndReady, unlike the admin buttons above.
                buttonShutdown.Enabled = m_selectedAED.IsConnected;
                buttonEject.Enabled = m_selectedAED.IsConnected;
                buttonClearRescues.Enabled = m_selectedAED.IsConnected;

            }

            // The tab set and configuration view are refreshed before the event log, self-test and
            // factory views are rebound to the same device.
            UpdateTabPages();
            UpdateConfigTab();


            if (m_selectedAED == null)
            {
                eventLogAED.Aed = null;
            }
            else
            {
                eventLogAED.Aed = m_selectedAED;
            }
            UpdateSelfTestTab();
            UpdateFacotryTab();
           
            var title = _localize.LocalString("factory_string_AED_Manager");
            if (m_selectedAED != null)
            {
                // The rescue detail tabs stay hidden until a rescue is picked.
                // SelectedRescueChanged makes them visible again.
                this.tabControl3.Visible = false;
                // The no-rescues message appears only if the rescue tab was showing when the
                // device changed. The selected tab is then forced back to the summary page.
                if (tabMain.SelectedTab == tpRescuetab && m_selectedAED.RescueList.Count() == 0)
                {
                    MessageBox.Show(Localize.LocalMessage("localized_msg_No_rescues_in_this_AED", "M1002"));
                }
            }
            this.Text = title;
            tabMain.SelectedTab = tpSummary;
        }
        #endregion

        #region Rescue Management

        /// <summary>
        /// Refills the rescue tree from the selected device, newest incident first. Each node's Tag
        /// holds its RescueRecord, which the rescue tree's BeforeSelect handler reads to load that
        /// rescue.
        /// </summary>
        private void UpdateRescues()
        {
            treeViewRescues.Nodes.Clear();
            if (m_selectedAED != null)
            {
                foreach (RescueRecord r in m_selectedAED.RescueList.OrderByDescending(x => x.IncidentDateTime))
                {
                    String name = _localize.LocalString("localized_string_Rescue");
                    var node = this.treeViewRescues.Nodes.Add(name + " (" + r.IncidentDateTime.ToString() + ")");
                    // Dark blue marks a rescue that is still stored on a connected device. All
                    // other rescues are drawn in black.
                    if (m_selectedAED.IsConnected && r.IsOnAed)
                    {
                        node.ForeColor = Color.DarkBlue;
                    }
                    else
                    {
                        node.ForeColor = Color.Black;
                    }
                    // The same image index is used for the normal and selected states, so the icon
                    // does not change when a node is selected.
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                    node.Tag = r;
                }
                this.configControlAED.UpdateState();
            }
        }
        #endregion

        /// <summary>
        /// Binds the factory-tab editors to the matching fields of the selected device's
        /// configuration data. For factory and administrator users it then sets which of these
        /// editors can be edited.
        /// </summary>
        private void UpdateFacotryTab()
        {
            if (m_selectedAED != null && m_selectedAED.Configuration != null && m_selectedAED.Configuration.Data != null)
            {
                tbModelNum.UnderlyingData = m_selectedAED.Configuration.Data.ModelNumberFld;
                tbSerialNum.UnderlyingData = m_selectedAED.Configuration.Data.AEDSerialFld;
                uiCalanderControl1.UnderlyingData = m_selectedAED.Configuration.Data.ManufactureDateFld;
                cbGlobalBehavior.UnderlyingData = m_selectedAED.Configuration.Data.GlobalBehaviorFld;
                cbDualLanguage.UnderlyingData = m_selectedAED.Configuration.Data.DualLanguageFld;

                // For these two levels, model and serial number become editable, while manufacture
                // date, global behaviour and dual language stay read-only. For other levels
                // SetReadOnly is not called, so the editors keep whatever state they already had.
                if (AppConfig.UserLevel == Permission.FACTORY || AppConfig.UserLevel == Permission.ADMINISTRATOR)
                {
                    tbModelNum.SetReadOnly(false);
                    tbSerialNum.SetReadOnly(false);
                    uiCalanderControl1.SetReadOnly(true);
                    cbGlobalBehavior.SetReadOnly(true);
                    cbDualLanguage.SetReadOnly(true);
                }
            }
        }

        /// <summary>
        /// Points the self-test control at the selected device and its error list, or clears both
        /// when no device is selected.
        /// </summary>
        private void UpdateSelfTestTab()
        {
            if (m_selectedAED != null)
            {
                this.selfTestAEDUC.AED = this.m_selectedAED;
                this.selfTestAEDUC.Errors = this.m_selectedAED.Data.Errors;
            }
            else
            {
                this.selfTestAEDUC.Errors = null;
                this.selfTestAEDUC.AED = null;
            }
        }

        /// <summary>
        /// The configuration editor is writable only when the device is connected and ready and the
        /// user is an administrator or factory user. Every other case leaves it read-only.
        /// </summary>
        private void UpdateConfigTab()
        {
            if (m_selectedAED != null)
            {
                if (!m_selectedAED.IsConnectedAndReady)
                {
                    this.configControlAED.ReadOnly = true;
                }
                else
                {
                    if (AppConfig.UserLevel == Permission.ADMINISTRATOR || AppConfig.UserLevel == Permission.FACTORY)
                    {
                        this.configControlAED.ReadOnly = false;
                    }
                    else
                    {
                        this.configControlAED.ReadOnly = true;
                    }
                }
                // ReadOnly is set before the device is assigned and UpdateState runs, so the
                // refresh already sees the final edit mode.
                this.configControlAED.AED = m_selectedAED;
                this.configControlAED.UpdateState();
            }
            else
            {
                this.configControlAED.AED = null;
                this.configControlAED.UpdateState();
            }

        }


        /// <summary>
        /// Fills the rescue detail views from m_selectedRescue. Date and incident labels are
        /// blanked first, so they stay empty when no usable rescue is selected.
        /// </summary>
        private void SelectedRescueChanged()
        {
            labelResDT.Text = String.Empty;
            labelResIncidentID.Text = String.Empty;

            if (m_selectedRescue != null && m_selectedAED != null && m_selectedRescue.Data != null)
            {
                this.tabControl3.Visible = true;
                if (m_selectedRescue.Data.RescueReadError)
                {
                    // The read-error message shows once per rescue. Selecting the same rescue
                    // again finds it already stored in m_lastSelectedRescue and stays silent.
                    if (m_lastSelectedRescue != m_selectedRescue)
                    {
                        m_lastSelectedRescue = m_selectedRescue;
                        MessageBox.Show(Localize.LocalMessage("localized_msg_Unable_load_rescue", "M1003"));
                    }
                }
                m_lastSelectedRescue = m_selectedRescue;
                // With valid snapshot data, the incident time is shifted to the device's local
                // time using the stored UTC offset, and a DST marker is appended. Otherwise the
                // raw time is shown and labelled as GMT.
                if (m_lastSelectedRescue != null && m_lastSelectedRescue.Data != null && !m_lastSelectedRescue.Data.SnapShotDataError)
                {
                    labelResDT.Text = (m_selectedAED.ConvertToAEDLocalTime(m_selectedRescue.Data.Incident.IncidentDateTime, m_selectedRescue.Data.SnapShotUTCOffset)).ToString() + "(+-)" + _localize.LocalString("localized_string_DST");
                }
                else
                {
                    labelResDT.Text = m_selectedRescue.Data.Incident.IncidentDateTime.ToString() + "  " + _localize.LocalString("localized_string_time_zone_GMT");
                }
                labelResIncidentID.Text = m_selectedRescue.Data.Incident.IncidentID;
                labelResNumShocks.Text = m_lastSelectedRescue.Data.NumOFShocks.ToString();
                // Duration in seconds is the sample count divided by the sampling rate. For
                // example, 2500 samples at 250 per second show as 10 seconds.
                labelResDuration.Text = m_selectedRescue.Data.ECGData.NumSamples / m_selectedRescue.Data.ECGData.SamplesPerSecond + " " + _localize.LocalString("localized_string_seconds");

                this.templateDataEditorControl1.Rescue = m_selectedRescue;

                // The rescue's configuration pane is filled only when the rescue carries
                // configuration fields, and it is always shown read-only with admin buttons off.
                // Otherwise this pane is left as it was.
                if (m_selectedRescue.Data.ConfigData != null && m_selectedRescue.Data.ConfigData._fields.Count > 0)
                {
                    this.configControlRescue.ReadOnly = true;
                    this.configControlRescue.AEDConfigData = m_selectedRescue.Data.ConfigData;
                    this.configControlRescue.EnableAdminButtons(false);
                    this.configControlRescue.UpdateState();
                    this.configControlRescue.RescueSummaryData(m_selectedRescue.Data, m_selectedAED);
                    this.configControlRescue.RefreshBatteryCapacity();
                }

                // The waveform view receives the rescue data and is then stopped, so it starts
                // from a stopped state.
                wfDisplay.Data = m_selectedRescue.Data;
                wfDisplay.Stop();

            }
            else
            {
                this.tabControl3.Visible = false;
                this.configControlRescue.AEDConfigData = null;
                this.configControlRescue.UpdateState();
            }

            UpdateTabPages();
        }

        /// <summary>
        /// Removes four tab pages on every call. Removing a page that is no longer in the
        /// collection has no effect, so repeated calls are harmless.
        /// </summary>
        private void UpdateTabPages()
        {
            tabMain.TabPages.Remove(tpUSBStick);
            tabMain.TabPages.Remove(tpDebug);
            tabMain.TabPages.Remove(Temporary);
            tabMain.TabPages.Remove(tpFactory);
        }

        /// <summary>
        /// Toggles the device sidebar. The button's Tag text, "Hide" or "Show", holds the current
        /// state.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            if (buttonHideSideBar.Tag.ToString() == "Hide")
            {
                // The current splitter position is saved before collapsing to 24 pixels, so the
                // Show branch can restore it.
                prevSplitPosition = splitter1.SplitPosition;
                splitter1.SplitPosition = 24;
                buttonHideSideBar.Tag = "Show";
                buttonHideSideBar.Image = global::AEDManager.Properties.Resources.show_icon;
                comboBoxListHeader.Visible = false;
                textBoxAEDFilter.Visible = false;
                treeViewAEDs.Visible = false;
                splitter1.Enabled = false;
            }
            else
            {
                // The original button image is reloaded from the form's resources, because the
                // Hide branch replaced it with the show icon.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
                splitter1.SplitPosition = prevSplitPosition;
                buttonHideSideBar.Tag = "Hide";
                buttonHideSideBar.Image = resources.GetObject("buttonHideSideBar.Image") as Image;
                // The list header combo box is hidden in both states.
                comboBoxListHeader.Visible = false;
                textBoxAEDFilter.Visible = true;
                treeViewAEDs.Visible = true;
                splitter1.Enabled = true;

            }
        }

        #region change AED and Rescue control
        /// <summary>
        /// Returns false to veto a tree selection, which the BeforeSelect handler turns into a
        /// cancel. A null target clears both selections and always returns true. A device still
        /// loading is refused without a message, and one with a load error is refused with a
        /// message.
        /// </summary>
        private bool ChangeToAED(AedRecord to, bool rescueSelected)
        {
            if (to == null)
            {
                m_selectedAED = null;
                m_selectedRescue = null;
                SelectedAEDChanged();
                return true;
            }

            if (to.IsLoading)
            {
                return false;
            }
            if (to.LoadError)
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED", "M1004"));
                return false;
            }

            // The status bar shows a busy text, and the previous colour is kept so every later
            // exit path can restore it.
            Color old = UpdateStatusBar(_localize.LocalString("localized_msg_Operation_In_Progress"), m_colorBusy);
            AED prevAED = m_selectedAED;
            AEDRescue prevRescue = m_selectedRescue;

            // If the store cannot supply the device, the user is told and true is returned. The
            // tree selection therefore still moves while m_selectedAED is null and
            // SelectedAEDChanged is not called.
            m_selectedAED = backingStore.GetAed(to);
            if (m_selectedAED == null)
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED", "M1005"));
                Logger.Instance.LogString("Failed loading AED data");
                UpdateStatusBar("", old);
                return true;
            }

            // The rescue selection is cleared and the summary tab shown before the load-error
            // check, so both hold even when that check vetoes the change.
            m_selectedRescue = null;
            tabMain.SelectedTab = tpSummary;
            if (!m_selectedAED.IsReady && m_selectedAED.State == AEDState.LoadingError && m_selectedAED.LoadingException != null)
            {
                UpdateStatusBar("", old);
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED", "M1006") + m_selectedAED.LoadingException.ToString());
                // The selection change is vetoed, so the previous device and rescue stay selected.
                m_selectedAED = prevAED;
                m_selectedRescue = prevRescue;
                return false;
            }

            if (m_selectedAED != null)
            {
                // The handler is removed before being added, so selecting the same device again
                // does not attach it twice.
                m_selectedAED.StateChanged -= m_selectedAEDChangedHandler;

                treeViewRescues.Nodes.Clear();
                this.UpdateRescues();

                RefreshRescueList(treeViewRescues, m_selectedAED.RescueList);

                if (m_selectedAED != null)
                {
                    m_selectedAED.StateChanged += m_selectedAEDChangedHandler;
                }

                SelectedAEDChanged();

            }

            UpdateStatusBar("", old);
            return true;
        }

        /// <summary>
        /// StateChanged can be raised off the UI thread. In that case BeginInvoke posts
        /// SelectedAEDChanged to the UI thread without blocking the caller.
        /// </summary>
        private void m_selectedAED_StateChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    SelectedAEDChanged();
                }));
                return;
            }
            else
            {
                SelectedAEDChanged();
            }

        }


        /// <summary>
        /// A null record returns false, which cancels the tree selection. With a device selected,
        /// the rescue is loaded and shown. True is returned even when no device is selected, so the
        /// selection still moves.
        /// </summary>
        private bool ChangeToRescue(RescueRecord res)
        {
            if (res == null) return false;

            Color old = UpdateStatusBar(_localize.LocalString("localized_msg_Operation_In_Progress"), m_colorBusy);
            if (res != null && m_selectedAED != null)
            {
                // LoadOneRescue's result can be null. SelectedRescueChanged then takes its empty
                // branch and hides the detail tabs.
                m_selectedRescue = m_selectedAED.LoadOneRescue(res, false);
                SelectedRescueChanged();
            }
            UpdateStatusBar("", old);
            return true;
        }
        #endregion
        private void TreeViewAEDs_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // if the user is moving to another aed, ask to save before they go 
            if (m_LastSelectedAED != null && m_LastSelectedAED.IsConnectedAndReady && m_LastSelectedAED.Configuration.Data.FieldsDirty && m_LastSelectedAED.IsRealAED)
            {
                // The save-or-discard prompt for the previous device runs before the new device is
                // loaded.
                SaveOrDiscardChanges_Navigation(m_LastSelectedAED);
            }
            // Nodes whose Tag is not an AedRecord, such as the group nodes, are selected without
            // calling ChangeToAED.
            if (e.Node.Tag is AedRecord && (!ChangeToAED(e.Node.Tag as AedRecord, false)))
            {
                e.Cancel = true; // Use this to indicate that we can't change
            }
            // When aedSaveChanges is set, one mouse-driven selection is cancelled and the flag is
            // cleared, so the next click goes through. Keyboard navigation is not cancelled this
            // way.
            if (aedSaveChanges && e.Action == TreeViewAction.ByMouse)
            {
                e.Cancel = true;
                aedSaveChanges = false;
            }
        }

        /// <summary>
        /// The filter text is stored for RefreshAEDList and the list rebuilt on every keystroke.
        /// Focus is then put back on the box so typing can continue.
        /// </summary>
        private void TextBoxAEDFilter_TextChanged(object sender, EventArgs e)
        {
            filterText = textBoxAEDFilter.Text;
            RefreshAEDList(false);
            textBoxAEDFilter.Focus();
        }

        /// <summary>
        /// Records Ctrl and Shift in the shared AppState flags, which OnKeyUp clears. Ctrl+F8 with
        /// a connected, ready device offers to clear all device errors.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Control)
            {
                AppState.CTRLPressed = true;
            }

            if (e.Shift)
            {
                AppState.SHIFTPressed = true;
            }


            if (e.KeyCode == Keys.F8 && AppState.CTRLPressed && m_selectedAED != null && m_selectedAED.IsConnectedAndReady)
            {
                // CTRL-F8 - allow the user to clear all errors
                if (MessageBox.Show(_localize.LocalString("localized_msg_Restart_After_Clear_Errors"), _localize.LocalString("factory_msg_Clear_Errors_q"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The clear runs through BackgroundTaskStatusBox.WaitForCatchException rather
                    // than directly on the UI thread.
                    BackgroundTaskStatusBox.WaitForCatchException(this, new MethodInvoker(() => { m_selectedAED.ClearAllErrors(); }));
                }
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Each flag is cleared only when its modifier is no longer held, so releasing another
            // key keeps the flag set.
            if (!e.Control)
            {
                AppState.CTRLPressed = false;
            }

            if (!e.Shift)
            {
                AppState.SHIFTPressed = false;
            }
        }
        #region Menu strip handling

        public void EditLevelChanged()
        {
            this.configControlAED.EditLevelChanged();
        }

        #endregion
        private void PreferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrefForm f = new PrefForm(this);
            f.ShowDialog(this);
            // EditLevelChanged runs after the modal dialog closes, whatever result the dialog
            // returned.
            this.EditLevelChanged();
        }

        /// <summary>
        /// The device report differs from the rescue report only by SetAllRescues being true, so it
        /// covers every rescue rather than just the selected one.
        /// </summary>
        private void MnGenerateReport(bool Print, bool includePatientDetails)
        {
            var dlg = new GenerateReportDialog() { SelectedAED = m_selectedAED, SelectedRescue = m_selectedRescue, SetAllRescues = true };
            dlg.SaveOrPrint(Print, includePatientDetails);
        }

        private void MnGenerateRescueReport(bool Print, bool includePatientDetails)
        {
            var dlg = new GenerateReportDialog() { SelectedAED = m_selectedAED, SelectedRescue = m_selectedRescue };
            dlg.SaveOrPrint(Print, includePatientDetails);
        }

        private void SaveAEDReport_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) return;
            MnGenerateReport(false, true);
        }

        private void PrintAEDReport_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) return;
            MnGenerateReport(true, true);
        }

        #region Debug Buttons
        private void ButtonDebugBrowseRead_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFilePC.Text = dlg.SelectedPath;
            }
        }

        private void ButtonDebugBrowseWrite_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog { Filter = _localize.LocalString("localized_string_All_Files") + " (*.*)|*.*", Multiselect = false };
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo f = new FileInfo(d.FileName);
                textBoxWriteLocalPath.Text = f.FullName;
                textBoxAEDFilePathWrite.Text = f.Name;
            }
        }

        /// <summary>
        /// Copies one file from the root of the device's drive into the chosen local folder under
        /// the same file name. Errors are logged and shown with code M1031.
        /// </summary>
        private void ButtonReadGo_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_selectedAED != null)
                {
                    if (!m_selectedAED.IsConnectedAndReady)
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable", "M1005"));
                        return;
                    }

                    string fileName = textBoxFileAED.Text;
                    if (string.IsNullOrEmpty(fileName))
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_msg_File_name_cannot_blank", "M1006"));
                        return;
                    }

                    FileInfo fi = new FileInfo(Path.Combine(m_selectedAED.Drive.RootDirectory.FullName, fileName));
                    Logger.Instance.LogString("Reading File: " + fi.FullName);

                    DirectoryInfo di = new DirectoryInfo(textBoxFilePC.Text);
                    if (!di.Exists)
                    {
                        MessageBox.Show(Localize.LocalMessage("factory_msg_Local_Folder_must_exist", "M1007"));
                        return;
                    }
                    // The output file is created, replacing any existing file, before the device
                    // file is opened.
                    using (FileStream fos = new FileStream(new FileInfo(Path.Combine(di.FullName, fi.Name)).FullName, System.IO.FileMode.Create))
                    {
                        using (FileStream fis = AedIO.GetUnbufferedFileStream(fi.FullName, AedIO.ReadWrite.Read))
                        {
                            byte[] data = new byte[4096];
                            int read = data.Length;
                            // The loop keeps reading while a full 4096-byte buffer comes back. A
                            // shorter read is written and ends the loop. For example, a 10000-byte
                            // file reads 4096, 4096 and 1808 bytes. A file of exactly 8192 bytes
                            // ends on a final read of zero bytes.
                            while (read == data.Length)
                            {
                                read = fis.Read(data, 0, data.Length);
                                fos.Write(data, 0, read);
                            }
                        }
                    }
                    MessageBox.Show(_localize.LocalString("localized_string_Done"));
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1031. " + ex.ToString());
                MessageBox.Show(_localize.LocalString("localized_string_error") + ". M1031: " + ex.ToString());
            }

        }

        /// <summary>
        /// Writes the chosen local file to the device drive root, under the name typed in the
        /// device path box. Errors are logged and shown with code M1010.
        /// </summary>
        private void ButtonWriteGo_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_selectedAED != null)
                {
                    if (!m_selectedAED.IsConnectedAndReady)
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable", "M1008"));
                        return;
                    }

                    FileInfo fileLocal = new FileInfo(textBoxWriteLocalPath.Text);
                    if (fileLocal == null || !fileLocal.Exists)
                    {
                        MessageBox.Show(Localize.LocalMessage("factory_msg_Local_Folder_must_exist", "M1009"));
                        return;
                    }

                    FileInfo fileAED = new FileInfo(Path.Combine(m_selectedAED.Drive.RootDirectory.FullName, textBoxAEDFilePathWrite.Text));
                    if (fileAED != null)
                    {
                        AedIO.WriteToAED(fileLocal, fileAED, false);
                        MessageBox.Show(_localize.LocalString("localized_string_Done"));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1010. " + ex.ToString());
                MessageBox.Show(Localize.LocalMessage("localized_string_error", "M1010") + ": " + ex.ToString());
            }
        }
        #endregion



        #region Help Tips
        private void FrmMain_Shown(object sender, EventArgs e)
        {

        }
        #endregion

        #region AboutDialog
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the application name and the executing assembly's version number.
            MessageBox.Show("AEDManager\r\n\n" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n\nDI: 00812394021505");
        }
        #endregion

        #region Configuration Debugging

        /// <summary>
        /// Opens a separate window containing a fresh configuration control bound to the selected
        /// device. NullStateEnabled is set before its first UpdateState.
        /// </summary>
        private void ButtonConfigDebug_Click(object sender, EventArgs e)
        {
            ConfigControl cc = new ConfigControl();
            Form f = new Form();
            f.Controls.Add(cc);
            cc.Dock = DockStyle.Fill;
            cc.AED = this.m_selectedAED;
            f.Show();
            cc.NullStateEnabled = true;
            cc.UpdateState();
        }

        /// <summary>
        /// Sets the value of every field in the selected device's configuration to null. A device
        /// with loaded configuration must be selected.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            foreach (XMLField field in m_selectedAED.Configuration.Data.Fields)
            {
                field.Value = null;
            }
        }
        #endregion
        #region Filter Toolbox

        /// <summary>
        /// Switching the navigation view first clears the selection. ChangeToAED returns true for a
        /// null target, so the rebuild below runs.
        /// </summary>
        private void ComboBoxListHeader_SelectedIndexChanged(object sender, EventArgs e)
        {

            var newView = (NavigationView)comboBoxListHeader.SelectedValue;
            if (newView != curView)
            {
                if (ChangeToAED(null, false))
                {
                    // The Rescues view empties both group nodes and detaches them from both trees.
                    // Any other view rebuilds the device tree from the two group nodes and clears
                    // the rescue tree.
                    if (newView == NavigationView.Rescues)
                    {
                        connectedNode.Nodes.Clear();
                        unConnectedNode.Nodes.Clear();
                        treeViewAEDs.Nodes.Remove(connectedNode);
                        treeViewAEDs.Nodes.Remove(unConnectedNode);
                        treeViewRescues.Nodes.Remove(connectedNode);
                        treeViewRescues.Nodes.Remove(unConnectedNode);
                    }
                    else
                    {
                        treeViewAEDs.Nodes.Clear();
                        treeViewAEDs.Nodes.Add(connectedNode);
                        treeViewAEDs.Nodes.Add(unConnectedNode);
                        treeViewRescues.Nodes.Clear();
                    }
                    curView = newView;
                    RefreshAEDList(false);
                }
            }
            return;
        }
        #endregion

        #region Sustaining Purposes

        private void ButtonBootBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog { Filter = _localize.LocalString("factory_string_BIN_Files") + " (*.BIN)|*.BIN", Multiselect = false };
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo f = new FileInfo(d.FileName);
                textBoxBootBin.Text = f.FullName;
            }
        }

        private void ButtonBootGo_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) return;
            if (m_selectedAED.IsConnectedAndReady)
            {
                if (!String.IsNullOrEmpty(textBoxBootBin.Text))
                {
                    FileInfo fi = new FileInfo(textBoxBootBin.Text);
                    if (fi == null || !fi.Exists)
                    {
                        MessageBox.Show(Localize.LocalMessage("factory_msg_Boot_File_must_exist", "M1011"));
                        return;
                    }

                    // The boot file is sent inside BackgroundTaskStatusBox.WaitFor. The progress
                    // callback is empty, so progress is not shown.
                    BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(() =>
                        {
                            m_selectedAED.SendBootFile(fi, new UpdateProgressDelegate((c, m) =>
                        {
                        }));
                        }));
                }
            }
        }

        private void ButtonGetStatus_Click(object sender, EventArgs e)
        {
            if (m_selectedAED != null)
            {
                textBoxStatus.Text = m_selectedAED.ReadStatus();
            }
        }

        private void Button2_Click_1(object sender, EventArgs e)
        {
            if (m_selectedAED != null)
            {
                m_selectedAED.DoSPUpgrade();
            }
        }

        private void ButtonSendIntent_Click(object sender, EventArgs e)
        {
            // Enum.Parse runs before any device check and throws ArgumentException when the combo
            // text is not an IntentTask member name.
            IntentTask it = (IntentTask)Enum.Parse(typeof(IntentTask), comboBoxIntent.Text);
            if (m_selectedAED != null)
            {
                if (m_selectedAED.IsConnectedAndReady)
                {
                    m_selectedAED.SendIntent(it);
                }
            }
        }
        #endregion

        /// <summary>
        /// Stops drive watching, clears the session's devices and deletes stored device files,
        /// logging each step. Any exception is logged, and the window closes either way, which runs
        /// FrmMain_FormClosing.
        /// </summary>
        private void ClearDBExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Instance.LogString("Requested to clear AED database");
                AEDStore.Instance.StopWatchingDrives();
                AEDStore.Instance.ClearAEDsFromSession();
                Logger.Instance.LogString("AED database cleared");
                AEDStore.Instance.DeleteAEDFiles();
                Logger.Instance.LogString("AED data deleted");
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1034. Exception during delete: " + ex.ToString());
            }
            this.Close();
        }

        private void ButtonPrevConfig_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) return;
            BackgroundTaskStatusBox.WaitForCatchException(this, new MethodInvoker(() =>
            {
                // The relative file name places the GUID-named XML file in the process's current
                // working directory.
                FileInfo tmpFile = new FileInfo(Guid.NewGuid().ToString() + ".xml");
                m_selectedAED.Configuration.Save(tmpFile);
                // The UI waits until Notepad exits, and the temporary file is deleted only after
                // that.
                System.Diagnostics.Process.Start("notepad.exe", "\"" + tmpFile.FullName + "\"").WaitForExit();
                tmpFile.Delete();
            }));
        }

        #region Event Log Tab
        private void ButtonBrowseEL_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            if (d == null)
            {
                Logger.Instance.LogString("M1035. Failed creating OpenFileDialog");
                return;
            }
            d.Filter = _localize.LocalString("factory_string_BIN_Files") + " (*.BIN)|*.BIN";
            d.Multiselect = false;
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo f = new FileInfo(d.FileName);
                if (f == null)
                {
                    Logger.Instance.LogString("M1035. Failed creating FileInfo");
                    return;
                }
                textBoxEventLogFile.Text = f.FullName;
            }
        }

        /// <summary>
        /// Acts only when the named file exists and a device is selected. It sets the device to
        /// Loading, clears its event log and sets it back to Ready. The chosen file's contents are
        /// not read here.
        /// </summary>
        private void ButtonLoadLog_Click(object sender, EventArgs e)
        {
            var fileName = textBoxEventLogFile.Text;
            if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                if (m_selectedAED == null) return;
                m_selectedAED.State = AEDState.Loading;
                m_selectedAED.EventLog.Clear();
                m_selectedAED.State = AEDState.Ready;
                return;
            }
            return;
        }
        #endregion

        #region Rescue
        private void TreeViewAEDs_Rescue_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag is RescueRecord && (!ChangeToRescue(e.Node.Tag as RescueRecord)))
            {
                e.Cancel = true; // Use this to indicate that we can't change          
            }
        }
        #endregion

        #region Config Editing
        private void TsbSave_Click(object sender, EventArgs e)
        {
            // Routes the toolbar save button to the configuration control's own save handler.
            configControlAED.btnSaveConfig_Click(this, EventArgs.Empty);
        }
        #endregion


        // Handles the search for help buttons, adding them to a list and returning the list
        public static IEnumerable<HelpButton> GetHelpButtons(Control obj)
        {
            // Collects help buttons depth-first: the control itself first, then each child subtree
            // in Controls order. Every level builds a new list, which its parent appends.
            List<HelpButton> hbList = new List<HelpButton>();
            if(hbList == null)
            {
                Logger.Instance.LogString("M1037. Failed creating HelpButton list");
                return null;
            }
            if (obj is HelpButton)
            {
                hbList.Add((HelpButton)obj);
            }

            foreach (Control child in obj.Controls)
            {
                hbList.AddRange(GetHelpButtons(child));
            }
            return hbList;
        }

        // When new tab is clicked, disable the factory reset buttons if we are not connected to a real AED
        private void TabMain_Selected(object sender, TabControlEventArgs e)
        {
            // On the factory tab, the clear-data buttons are disabled only for a selected device
            // that is not real. With no device selected, they stay enabled.
            if (tabMain.SelectedTab == tpFactory)
            {
                if (m_selectedAED != null && !m_selectedAED.IsRealAED)
                {
                    btnClearAllData.Enabled = false;
                    btnClearEventLog.Enabled = false;
                    btnClearReascues.Enabled = false;
                }
                else
                {
                    btnClearAllData.Enabled = true;
                    btnClearEventLog.Enabled = true;
                    btnClearReascues.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Re-runs SelectedAEDChanged so the views pick up the current permission level.
        /// </summary>
        public void EditPermission1()
        {
            SelectedAEDChanged();
        }

        /// <summary>
        /// The factory save button mirrors FieldsDirty. A device with loaded configuration must be
        /// selected.
        /// </summary>
        public void ChkFactoryFieldsDirty()
        {
            if (m_selectedAED.Configuration.Data.FieldsDirty)
            {
                btnSaveFactoryParams.Enabled = true;
            }
            else
            {
                btnSaveFactoryParams.Enabled = false;
            }
        }

        private void TsbUndo_Click(object sender, EventArgs e)
        {
            var msg = _localize.LocalString("localized_msg_sure_undo_changes");
            var title = _localize.LocalString("localized_string_Undo_All_Changes");
            if (MessageBox.Show(msg, title, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                configControlAED.RevertChangestoConfig();
                // The factory tab is rebound after the revert because its editors show fields of
                // the same configuration data.
                UpdateFacotryTab();
            }
        }
    }
}
