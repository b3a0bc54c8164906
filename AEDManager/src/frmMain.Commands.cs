/*
 * Handles the main window's commands for a selected AED: the factory tab, the configuration tool
 * strip, the rescue and self-test tabs, and import, export and clearing of stored AED data. Most
 * handlers act on the shared field m_selectedAED and do nothing when it is null. Edits to the
 * factory fields are written into m_selectedAED.Configuration.Data, and ChkFactoryFieldsDirty then
 * sets the Save Factory Params button from that data's FieldsDirty flag. Long device or file work
 * runs inside BackgroundTaskStatusBox.WaitFor or WaitForCatchException, so the form waits until it
 * finishes. Failures are mostly logged through Logger.Instance with an M-prefixed code, and some
 * also show a localized message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using System.Linq;

using Ionic.Zip;
using Obretec.PDFOne;


namespace AEDManager 
{
    public partial class frmMain : Form
    {
        #region member functions

        #region forms events

        private void listViewAlerts_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void updateAEDSoftwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #endregion // forms event

        #region button events

        private void buttonBootBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Limits the picker to a single .BIN file. The description text is localized, and the
            // pattern stays "*.BIN".
            ofd.Filter = _localize.LocalString("factory_string_BIN_Files") + " (*.BIN)|*.BIN";
            ofd.Multiselect = false;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(ofd.FileName);
                // Only the chosen path goes into the text box. Nothing is sent to the device until
                // buttonBootGo_Click runs.
                textBoxBootBin.Text = fi.FullName;
            }
        }

        private void buttonBootGo_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) { return; }
            // The boot file is sent only to a connected, ready AED and only when a path has been
            // entered. Otherwise the click does nothing and shows no message.
            if (m_selectedAED.IsConnectedAndReady == true && !string.IsNullOrEmpty(textBoxBootBin.Text))
            {
                FileInfo fi = new FileInfo(textBoxBootBin.Text);
                if (fi == null || fi.Exists == false)
                {
                    MessageBox.Show(Localize.LocalMessage("factory_msg_Boot_File_must_exist", "M1011"));
                }
                else
                {
                    // The transfer runs inside the status box's wait, so the form stays blocked
                    // until SendBootFile returns. The progress callback is empty, so percent and
                    // state values are ignored.
                    BackgroundTaskStatusBox.WaitFor(this, () => { m_selectedAED.SendBootFile(fi, (decimal percent, UpdateState? state) => { }); });
                }
            }
        }

        private void buttonShutdown_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) { return; }
            // A failed shutdown is logged under M1032 and not shown to the user. Unlike eject,
            // shutdown is attempted whether or not the AED reports itself connected and ready.
            try
            {
                m_selectedAED.Shutdown();
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogString("M1032. Shutdown exception. " + ex.ToString());
            }
        }

        private void buttonEject_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) { return; }
            // Eject is only tried on a connected, ready AED. Any exception is logged under M1033
            // and the UI is left as it was.
            if (m_selectedAED.IsConnectedAndReady == true)
            {
                try
                {
                    m_selectedAED.Eject();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.LogString("M1033. Eject exception. " + ex.ToString());
                }
            }
        }

        private void buttonGetStatus_Click(object sender, EventArgs e)
        {
            if (m_selectedAED != null)
            {
                // Shows whatever status text ReadStatus returns, as is.
                textBoxStatus.Text = m_selectedAED.ReadStatus();
            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            if (m_selectedAED != null)
            {
                m_selectedAED.DoSPUpgrade();
            }
        }

        private void buttonClearRescues_Click(object sender, EventArgs e)
        {
            if (m_selectedAED != null)
            {
                var msg2 = _localize.LocalString("factory_msg_AED_Restart_Clear_Rescue");
                var caption2 = _localize.LocalString("factory_msg_Clear_Rescues");

                // The rescues are cleared only after a Yes. The confirmation text warns that the
                // AED will restart.
                if (MessageBox.Show(msg2, caption2, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // WaitForCatchException is used here, unlike the boot transfer, so an
                    // exception from ClearAllRescues is handled by the status box instead of
                    // reaching this handler.
                    BackgroundTaskStatusBox.WaitForCatchException(this, () => { m_selectedAED.ClearAllRescues(); });
                }
            }
        }

        private void buttonSendIntent_Click(object sender, EventArgs e)
        {
            // The combo text must exactly match an IntentTask member name. Enum.Parse throws
            // ArgumentException otherwise, and it runs before the AED check, so a bad entry throws
            // even when no AED is selected.
            IntentTask task = (IntentTask)Enum.Parse(typeof(IntentTask), comboBoxIntent.Text);
            if (m_selectedAED != null && m_selectedAED.IsConnectedAndReady == true)
            {
                m_selectedAED.SendIntent(task);
            }
        }

        #endregion // button events

        #region menu events

        private void clearDBExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Drive watching is stopped, then the session's AED list is cleared, then the AED
            // files are deleted, with a log line after each step. If one step throws, the later
            // ones are skipped and the exception is logged under M1034.
            try
            {
                Logger.Instance.LogString("Requested to clear AED database");
                AEDStore.Instance.StopWatchingDrives();
                AEDStore.Instance.ClearAEDsFromSession();
                Logger.Instance.LogString("AED database cleared");
                AEDStore.Instance.DeleteAEDFiles();
                Logger.Instance.LogString("AED data deleted");
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogString("M1034. Exception during delete: " + ex.ToString());
            }
            // Close sits outside the try, so the window closes whether or not the clear succeeded.
            Close();
        }

        private void buttonPrevConfig_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) {return;}
            // The whole preview runs inside the wait box, so the form stays blocked while Notepad
            // is open.
            BackgroundTaskStatusBox.WaitForCatchException(this, () =>
            {
                // A GUID name avoids clashes between previews. The path is relative, so the file
                // lands in the process's current working directory.
                FileInfo tempFile = new FileInfo(Guid.NewGuid().ToString() + ".xml");
                m_selectedAED.Configuration.Save(tempFile);
                Process p = Process.Start("notepad.exe", @"""" + tempFile.FullName + @"""");
                // The temp file must stay until Notepad exits. Deleting it earlier would leave the
                // editor with a missing file.
                p.WaitForExit();
                tempFile.Delete();
            });
        }

        private void buttonBrowseEL_Click(object sender, EventArgs e)
        {
            OpenFileDialog  ofd = new OpenFileDialog();
            if (ofd == null)
            {
                Logger.Instance.LogString("M1035. Failed creating OpenFileDialog");
                return;
            }
            // Uses the same single .BIN filter as the boot file browser.
            ofd.Filter = _localize.LocalString("factory_string_BIN_Files") + " (*.BIN)|*.BIN";
            ofd.Multiselect = false;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(ofd.FileName);
                if (fi == null)
                {
                    Logger.Instance.LogString("M1035. Failed creating FileInfo");
                    return;
                }
                // Stores only the full path. buttonLoadLog_Click checks that this file exists
                // before acting.
                textBoxEventLogFile.Text = fi.FullName;
            }
        }

        private void buttonLoadLog_Click(object sender, EventArgs e)
        {
            string fileName = textBoxEventLogFile.Text;
            // Does nothing unless the path is non-empty and File.Exists finds the file. The
            // selected AED is checked only after that.
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                if (m_selectedAED == null) { return; }
                m_selectedAED.State = AEDState.Loading;
                m_selectedAED.EventLog.Clear();
                m_selectedAED.State = AEDState.Ready;
            }
        }

        private void treeViewAEDs_Rescue_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Only rescue nodes are checked. Selecting any other node type always goes ahead.
            if (e.Node.Tag is RescueRecord)
            {
                if (!ChangeToRescue(e.Node.Tag as RescueRecord))
                {
                    // Cancelling the BeforeSelect event keeps the previous node selected when
                    // ChangeToRescue reports that it could not switch.
                    e.Cancel = true;
                }
            }
        }

        #endregion


        #region tool strip menu & buttons

        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Runs the configuration control's own save handler, so the toolbar Save and the
            // control's save button share one code path.
            configControlAED.btnSaveConfig_Click(this, EventArgs.Empty);
        }
         

        private void btnPrepareFlash_Click(object sender, EventArgs e)
        {
            USBPrepWizard  upw = new USBPrepWizard();
            if (upw == null)
            {
                Logger.Instance.LogString("M1036. Failed creating USBPrepWizard");
                return;
            }
            // Opened modally, so the main form waits until the wizard closes.
            upw.ShowDialog(this);
        }


        private void btnGenerateReport_Click(object sender, EventArgs e)
        {
            GenerateReportDialog grd = new GenerateReportDialog();
            if (grd == null)
            {
                Logger.Instance.LogString("M1069. Failed creating GenerateReportDialog");
                return;
            }
            // The AED and rescue selected at the time of the click are passed in. The dialog is
            // modeless, so later selection changes in the main form do not update it.
            grd.SelectedAED = m_selectedAED;
            grd.SelectedRescue = m_selectedRescue;
            grd.Show(this);
        }

        #endregion


        /// <summary>
        /// Set-only property. Setting it shows or hides every HelpButton anywhere in this form's
        /// control tree.
        /// </summary>
        public bool ShowHelpButtons
        {
            set
            {
                foreach (HelpButton hb in GetHelpButtons(this))
                {
                    hb.Visible = value;
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth-first. The control itself is added first, if it is a
        /// HelpButton, and then the results of each child in Controls order. A control with no
        /// HelpButtons below it returns an empty list.
        /// </summary>
        public static IEnumerable<HelpButton> GetHelpButtons(Control obj)
        {
            List<HelpButton> ret = new List<HelpButton>();
            if (ret == null)
            {
                Logger.Instance.LogString("M1037. Failed creating HelpButton list");
                return null;
            }

            if (obj is HelpButton)
                ret.Add((HelpButton)obj);

            foreach (Control ctrl in obj.Controls)
                ret.AddRange(GetHelpButtons(ctrl));

            return ret;
        }

        private void tabMain_Selected(object sender, TabControlEventArgs e)
        {
            if (tabMain.SelectedTab == tpFactory)
            {
                // The three clear buttons are disabled only when an AED is selected and IsRealAED
                // is false. When no AED is selected they are enabled.
                if (m_selectedAED != null && m_selectedAED.IsRealAED == false)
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

        private void rescuesToIndividualFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void rescueDataFromAFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        public void EditPermission1()
        {
            // SelectedAEDChanged is run again to refresh the UI for the current AED before the
            // update menu item is enabled.
            SelectedAEDChanged();
            updateAEDSoftwareToolStripMenuItem.Enabled = true;
        }

        private void btnEditConfig_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The parameter turns Save and Undo on or off together. Despite its name, it sets Enabled,
        /// not Visible.
        /// </summary>
        public void EnableToolStripButtons(bool visible)
        {
            tsbSave.Enabled = visible;
            tsbUndo.Enabled = visible;
        }

        public void ChkFactoryFieldsDirty()
        {
            // Reads m_selectedAED.Configuration.Data with no null check, so callers must have an
            // AED with loaded configuration data selected.
            if (m_selectedAED.Configuration.Data.FieldsDirty)
            {
                btnSaveFactoryParams.Enabled = true;
            }
            else
            {
                btnSaveFactoryParams.Enabled = false;
            }
        }

        #region tool strip menu & buttons

        private void tsbUndo_Click(object sender, EventArgs e)
        {
            var msg = _localize.LocalString("localized_msg_sure_undo_changes");
            var caption = _localize.LocalString("localized_string_Undo_All_Changes");

            // Changes are reverted only after a Yes. The factory tab is then refreshed so its
            // fields show the reverted values.
            if (MessageBox.Show(msg, caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                configControlAED.RevertChangestoConfig();
                UpdateFacotryTab();
            }
        }

        #endregion

        #region getters

        public DateTime getManufactureDate
        {
            // Passes through the calendar control's value. uiCalanderControl1_DataChanged stores
            // the same value in the configuration as seconds since Globals.EPOCH.
            get { return uiCalanderControl1.GetManufacturedate; }
        }
        public string getSerialNumber
        {
            get { return tbSerialNum.TextBoxValue; }
        }

        private void importAEDConfigurationToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Import and export of the configuration are handed to the configuration control's own
            // tool strip methods.
            configControlAED.tsbImport();
        }

        private void exportAEDConfigurationToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            configControlAED.tsbExport();
        }
        #endregion

        private void btnSaveFactoryParams_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) { return; }
            // Factory parameters are saved only for a real AED. Any other AED gets the "not
            // connected" message.
            if (m_selectedAED.IsRealAED == true)
            {
                #region Check Save parameters
                // Counts the letters in the serial number. At most one is allowed.
                int count = 0;
                foreach (Char character in tbSerialNum.TextBoxValue)
                {
                    if (Char.IsLetter(character))
                        count++;
                }
                // A valid serial is non-empty, has at most one letter, starts with that letter and
                // has at least 12 characters. The empty check comes first, so index 0 is never
                // read on an empty string. For example, "A12345678901" passes; "AB1234567890"
                // fails (two letters), "12345678901A" fails (first character is not a letter) and
                // "A1234567890" fails (only 11 characters).
                if ((tbSerialNum.TextBoxValue == "") || (count > 1) || (!Char.IsLetter(tbSerialNum.TextBoxValue[0])) || tbSerialNum.TextBoxValue.Count() < 12)
                {
                    MessageBox.Show(Localize.LocalMessage("factory_msg_Invalid_Serial_Number", "M1013"));
                    tbSerialNum.Focus();
                    return;
                }
                // The model number only has to be non-empty.
                if (tbModelNum.TextBoxValue == "")
                {
                    MessageBox.Show(Localize.LocalMessage("factory_msg_Invalid_Model_Number", "M1014"));
                    tbModelNum.Focus();
                    return;
                }
                #endregion
                if (MessageBox.Show(_localize.LocalString("factory_msg_sure_save_factory_settings"), "Alert !", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // UpdateStatusBar returns the previous colour. Both the success and the
                    // failure paths pass it back, so the busy colour never stays after the save.
                    Color backupColor = UpdateStatusBar(_localize.LocalString("localized_msg_Operation_In_Progress"), m_colorBusy);
                    try
                    {
                        m_selectedAED.Configuration.Save();
                        UpdateStatusBar("", backupColor);
                    }
                    catch (Exception ex)
                    {
                        UpdateStatusBar("", backupColor);
                        Logger.Instance.LogString("M1076. Exception in saving factory parameter changes: " + ex.ToString());
                        // The log entry and the user message share code M1076, so a user report
                        // can be matched to the logged exception.
                        MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1076"));
                    }
                }
            }
            else
            {
                MessageBox.Show(_localize.LocalString("localized_msg_AED_not_Connected"));
            }
        }

        private void configControlAED_Leave(object sender, EventArgs e)
        {
            if (sender.Equals(tpSelfTestHistory))
            {
            }
        }

        private void uiCalanderControl1_DataChanged(object sender, EventArgs e)
        {
            if (m_selectedAED != null && uiCalanderControl1 != null && m_selectedAED.Configuration != null && m_selectedAED.Configuration.Data != null && m_selectedAED.Configuration.Data.ManufactureDateFld != null)
            {
                // Stores the date as seconds since Globals.EPOCH, written as text. For example, a
                // date exactly one day after the epoch becomes "86400". Every object in the chain
                // is null-checked first, because the control can raise this event before an AED is
                // loaded.
                TimeSpan timeSpan = uiCalanderControl1.GetManufacturedate.Subtract(Globals.EPOCH);
                m_selectedAED.Configuration.Data.ManufactureDateFld.Value = timeSpan.TotalSeconds.ToString();
                ChkFactoryFieldsDirty();
            }
        }

        private void cbGlobalBehavior_Datachanged(object sender, EventArgs e)
        {
            ChkFactoryFieldsDirty();
        }

        private void cbDualLanguage_Datachanged(object sender, EventArgs e)
        {
            // The dirty flag is refreshed before the language reset below, so the Save button
            // reflects this change but not the reset.
            if (cbDualLanguage != null && cbDualLanguage.UnderlyingData != null)
            {
                ChkFactoryFieldsDirty();

                if (m_selectedAED != null && m_selectedAED.Configuration != null && m_selectedAED.Configuration.Data != null
                    && m_selectedAED.Configuration.Data.PrimaryLanguageFld != null && cbDualLanguage.UnderlyingData.Value == "Disabled")
                {
                    // When dual language is "Disabled", the primary language goes back to the
                    // first value in its EnumValues list.
                    m_selectedAED.Configuration.Data.PrimaryLanguageFld.Value = m_selectedAED.Configuration.Data.PrimaryLanguageFld.EnumValues[0];
                }
            }
        }

        private void tbHardwareVersion_KeyPress(object sender, EventArgs e)
        {
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The warning appears only when the rescue tab is opened with an empty rescue tree,
            // and only if some AED is connected or the selected AED is not connected and ready.
            // Otherwise the empty tree is shown without a message.
            if (m_selectedAED != null && this.tabMain.SelectedTab == this.tpRescuetab && treeViewRescues.Nodes.Count == 0)
            {
                if ((AEDStore.Instance.ConnectedAEDs.Count() != 0) || (m_selectedAED.IsConnectedAndReady == false))
                {
                    MessageBox.Show(Localize.LocalMessage("localized_msg_No_rescues_in_this_AED", "M1012"));
                    return;
                }
            }

            // The eventLogLoaded flag makes the self-test history control load only once. Later
            // visits to the tab reuse what is already shown until the flag is cleared.
            if (this.tabMain.SelectedTab == this.tpSelfTestHistory && eventLogLoaded == false)
            {
                if (eventLogAED != null)
                {
                    eventLogAED.UpdateEventLogControl();
                    eventLogLoaded = true;
                }
            }
        }

        #region Navigation on treeview

        /// <summary>
        /// Does nothing unless the AED has configuration data with unsaved changes. Yes saves the
        /// changes, and No discards them and refreshes the factory tab, so leaving the AED never
        /// keeps half-edited values.
        /// </summary>
        private void SaveOrDiscardChanges_Navigation(AED thisAED)
        {
            if (thisAED == null || thisAED.Configuration == null || thisAED.Configuration.Data == null) { return; }
            if (thisAED.Configuration.Data.FieldsDirty)
            {
                if (System.Windows.Forms.MessageBox.Show(_localize.LocalString("localized_msg_Config_Modified_Save_q"), Localize.LocalMessage("locallzed_string_Alert") + "!", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        BackgroundTaskStatusBox.WaitFor(this, () =>
                        {
                            if (thisAED != null && thisAED.Configuration != null)
                            {
                                thisAED.Configuration.Save();
                                // m_LastSelectedAED is cleared only after a successful save inside
                                // the background task.
                                m_LastSelectedAED = null;
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        // A failed save is shown to the user and logged under M1015. In that case
                        // the edits are neither saved nor reverted.
                        MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1015"));
                        Logger.Instance.LogString("M1015. There was an error saving the configuration. " + ex.ToString());
                    }
                }
                else
                {
                    try
                    {
                        // Reverting goes through the configuration control, just as Undo does. A
                        // failure here is only logged under M1038.
                        configControlAED.RevertChangestoConfig();
                        UpdateFacotryTab();
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.LogString("M1038. There was an error while trying to discard configuration changes. " + ex.ToString());
                    }
                }
            }
        }
        #endregion

        private void tbSerialNum_uiTxtBoxLeave(object sender, EventArgs e)
        {
            if (tbSerialNum == null || m_selectedAED == null || m_selectedAED.Configuration == null || m_selectedAED.Configuration.Data == null || m_selectedAED.Configuration.Data.AEDSerialFld == null) { return; }
            // An empty serial is rejected with a message and the field goes back to its OrigValue.
            // Any non-empty text is copied as is, and the stricter checks wait until
            // btnSaveFactoryParams_Click.
            if (!String.IsNullOrEmpty(tbSerialNum.TextBoxValue))
            {
                m_selectedAED.Configuration.Data.AEDSerialFld.Value = tbSerialNum.TextBoxValue;
            }
            else
            {
                MessageBox.Show(Localize.LocalMessage("factory_msg_Invalid_Serial_Number", "M1016"));
                m_selectedAED.Configuration.Data.AEDSerialFld.Value = m_selectedAED.Configuration.Data.AEDSerialFld.OrigValue;
            }
            // Runs for both outcomes, so restoring OrigValue can also clear the Save button's
            // enabled state.
            ChkFactoryFieldsDirty();
        }

        private void tbModelNum_uiTxtBoxLeave(object sender, EventArgs e)
        {
            if (tbModelNum == null || m_selectedAED == null || m_selectedAED.Configuration == null || m_selectedAED.Configuration.Data == null || m_selectedAED.Configuration.Data.ModelNumberFld == null) { return; }
            // Same rule as the serial field: empty text brings back OrigValue, and any other text
            // is stored without further checks.
            if (!String.IsNullOrEmpty(tbModelNum.TextBoxValue))
            {
                m_selectedAED.Configuration.Data.ModelNumberFld.Value = tbModelNum.TextBoxValue;
            }
            else
            {
                MessageBox.Show(Localize.LocalMessage("factory_msg_Invalid_Model_Number", "M1017"));
                m_selectedAED.Configuration.Data.ModelNumberFld.Value = m_selectedAED.Configuration.Data.ModelNumberFld.OrigValue;
            }

            ChkFactoryFieldsDirty();
        }

        private void btnImportAED_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd == null)
            {
                Logger.Instance.LogString("M1039. Failed creating OpenFileDialog");
                return;
            }
            // Offers .gz and .zip. The extension of the chosen file then picks which import path
            // below runs.
            ofd.Filter = _localize.LocalString("localized_string_All_Files") + " (*.gz)|*.gz|" + _localize.LocalString("localized_string_All_Files") + "(*.zip)|*.zip";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                if (String.IsNullOrEmpty(ofd.FileName)) { return; }
                // A .gz file is treated as one exported AED. It is unzipped, and the file with .gz
                // removed is imported. For example, "A123.gz" is imported from "A123".
                if (Utility.IsExpectedExtNoCase(ofd.FileName, ".gz") == true)
                {
                    BackgroundTaskStatusBox.WaitFor(this, () =>
                    {
                        FileInfo importFile = new FileInfo(ofd.FileName);
                        if (importFile != null)
                        {
                            string unzippedfile = Utility.RemoveExtenstionNoCase(ofd.FileName, ".gz");
                            if (!String.IsNullOrEmpty(unzippedfile))
                            {
                                importFile = new FileInfo(unzippedfile);
                            }
                            else
                            {
                                importFile = null;
                            }
                            if (importFile != null)
                            {
                                try
                                {
                                    // A bad archive throws here and fails like a bad import.
                                    Utility.UnZipExportedFile(ofd.FileName);
                                    AedRecord newAED = backingStore.ImportAED(importFile);
                                    // After the import, the file whose name ReplaceFileExtension
                                    // builds from the unzipped path is deleted, but only when that
                                    // call returns a non-null name.
                                    string newAEDCfile = Utility.ReplaceFileExtension(importFile.FullName, ".gz", ".xml");
                                    if (newAEDCfile != null) File.Delete(newAEDCfile);
                                    // The imported serial is compared with the selected AED's
                                    // serial using String.Compare (ordinal equality not implied;
                                    // culture-sensitive, case-sensitive). On a match the selected
                                    // AED is reloaded from the new record and its rescues are
                                    // refreshed, so the view shows the imported data.
                                    if (m_selectedAED != null && m_selectedAED.Data != null && !String.IsNullOrEmpty(newAED.Serial) &&
                                        !String.IsNullOrEmpty(m_selectedAED.Data.Serial) && newAED != null && String.Compare(newAED.Serial, m_selectedAED.Data.Serial) == 0)
                                    {
                                        m_selectedAED = newAED.LoadAllAedData();
                                        UpdateRescues();                                        
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any failure while unzipping, importing or reloading is only
                                    // logged under M1072. The list is still refreshed afterwards.
                                    Logger.Instance.LogString("M1072. Failed importing gz file" + ex.ToString());
                                }
                            }
                            else { Logger.Instance.LogString("M1070. Failed creating FileInfo");
                                 return; }
                        }
                        else { Logger.Instance.LogString("M1071. Failed creating FileInfo"); }
                    });
                    // Runs after the wait box has closed, on the UI thread, so the AED list shows
                    // any AED that was just imported.
                    RefreshAEDList(true);
                }
                else if(Utility.IsExpectedExtNoCase(ofd.FileName, ".zip") == true)
                {
                    BackgroundTaskStatusBox.WaitFor(this, () =>
                    {
                        // A .zip file can hold several AEDs. ImportZipppedAEDRaw fills this list
                        // with the imported records and returns false if none were imported.
                        List<AedRecord> recList = new List<AedRecord>();
                        if (recList != null)
                        {
                            if (backingStore.ImportZipppedAEDRaw(ofd.FileName, recList) == true)
                            {
                                if (m_selectedAED != null && m_selectedAED.Data != null && !String.IsNullOrEmpty(m_selectedAED.Data.Serial))
                                {
                                    // Each imported record whose serial equals the selected AED's
                                    // serial replaces m_selectedAED. A failure while loading one
                                    // record is logged under M1074 and the loop goes on.
                                    foreach (AedRecord adrc in recList)
                                    {
                                        if (adrc != null && String.Compare(adrc.Serial, m_selectedAED.Data.Serial) == 0)
                                        {
                                            try
                                            {
                                                m_selectedAED = adrc.LoadAllAedData();
                                                UpdateRescues();
                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.Instance.LogString("M1074. Error adding AED: " + adrc.Serial + ". " + ex.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                            else 
                            { 
                                Logger.Instance.LogString("M1073. Imported none from zip file");
                                return; 
                            }
                        }
                        else
                        {
                            Logger.Instance.LogString("M1040. Failed creating AedRecord list");
                        }
                    });
                    RefreshAEDList(true);
                }
                else
                {
                    // Any other extension is logged with the file name and reported to the user.
                    // No import is tried.
                    Logger.Instance.LogString("M1041. Invalid file type. Import data failed. " + ofd.FileName);
                    MessageBox.Show(_localize.LocalString("locallzed_msg_Unable_to_Import"));
                }
            }
        }

        private void btnExportAED_Click(object sender, EventArgs e)
        {
            if (treeViewAEDs.SelectedNode != null)
            {
                AedRecord aedRec = treeViewAEDs.SelectedNode.Tag as AedRecord;
                if (aedRec != null)
                {
                    // The patient information question comes before the save dialog. Cancelling
                    // the save dialog afterwards throws the answer away.
                    bool includePatientInfo = false;
                    if (MessageBox.Show(_localize.LocalString("localized_msg_Include_Patient_ID_Q"), Localize.LocalMessage("locallzed_string_Alert") + "!", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        includePatientInfo = true;
                    }
                    SaveFileDialog sfd = new SaveFileDialog();
                    if (sfd == null)
                    {
                        Logger.Instance.LogString("M1042. Failed creating SaveFileDialog");
                        return;
                    }
                    sfd.DefaultExt = "gz";
                    // Starts in the configured export folder if one is set, and on the user's
                    // desktop otherwise.
                    if (!String.IsNullOrEmpty(AppConfig.Preferences.ExportPath)) { sfd.InitialDirectory = AppConfig.Preferences.ExportPath; }
                    else { sfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop); }
                    // Suggests the AED's serial as the file name, so "A123" gives "A123.gz".
                    sfd.FileName = aedRec.Serial + ".gz";
                    sfd.Filter = _localize.LocalString("localized_string_All_Files") + " (*.gz)|*.gz";
                    try
                    {
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            BackgroundTaskStatusBox.WaitFor(this, () =>
                            {
                                // The XML is written next to the chosen archive. Its path comes
                                // from replacing every ".gz" in the chosen path with ".xml", so
                                // "C:\exports\A123.gz" gives "C:\exports\A123.xml".
                                // ZipExportedFile then receives that XML's full path and short
                                // name.
                                FileInfo fi = new FileInfo(sfd.FileName.Replace(".gz", ".xml"));
                                AEDStore.ExportAED(aedRec, fi, includePatientInfo);
                                Utility.ZipExportedFile(fi.FullName, fi.Name);
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // The try also covers the save dialog. Any export failure is logged under
                        // M1043 and no message is shown.
                        Logger.Instance.LogString("M1043. " + ex.ToString());
                    }
                }
                else
                {
                    MessageBox.Show(_localize.LocalString("localized_msg_choose_AED_from_list"));
                    return;
                }
            }
            else
            {
                MessageBox.Show(_localize.LocalString("localized_msg_choose_AED_from_list"));
            }
        }
        private void ClearLocalDatabase()
        {
            try
            {
                // Only disconnected AEDs are looked at. An entry is deleted only when it has no
                // DeviceID and IsConnectedUsb reports false.
                if (AEDStore.Instance.DisconnectedAEDs.Count() > 0)
                {
                    foreach (AedRecord adc in AEDStore.Instance.DisconnectedAEDs)
                    {
                        if ((String.IsNullOrEmpty(adc.DeviceID)) && (adc.IsConnectedUsb() == false))
                        {
                            // The folder path is read before the record leaves the store, and the
                            // whole folder is then deleted recursively.
                            string deleteFolderPath = adc.AedFullPath;
                            AEDStore.Instance.ClearAEDfromDB(adc);
                            Directory.Delete(deleteFolderPath, true);
                        }
                    }
                    // The list is refreshed once after the loop, and only if there were
                    // disconnected AEDs to check.
                    RefreshAEDList(true);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogString("M1044. Exception during delete: " + ex.ToString());
            }
        }
        #endregion // member functions
    }
}
