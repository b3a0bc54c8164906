/*
 * Handles the main form's factory-tab edits, the save-or-discard prompt when the user moves away
 * from an AED, the import and export of AED data files, and the right-click menus of the AED and
 * rescue trees. The edit handlers copy control values into fields of
 * `m_selectedAED.Configuration.Data` and then call `ChkFactoryFieldsDirty`. Those fields are
 * written to the device or store only when `Configuration.Save` runs, either from the factory save
 * button or from the navigation prompt. Slow work such as saving, importing, exporting and
 * deleting runs inside `BackgroundTaskStatusBox.WaitFor`. The AED list is refreshed or the rescues
 * are updated only after that call returns. `m_selectedAED`, `backingStore` and
 * `AEDStore.Instance` are shared by all these handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Linq;
using System.Management;
using Common.Delegates;
using AEDManagerCore;

namespace AEDManager
{
public partial class FrmMain : Form
{
    #region Event Handler Methods

    /// <summary>
    /// Saves the factory configuration only for a real AED, and only after the serial and model
    /// checks pass and the user confirms. Each failed check shows its message, puts focus back on
    /// the offending box and returns without saving.
    /// </summary>
    private void BtnSaveFactoryParams_Click(object sender, EventArgs e)
    {
        if (m_selectedAED == null) return;

        if (m_selectedAED.IsRealAED)
        {
		// Counts the letters anywhere in the serial text, so that the check below can allow at
		// most one letter.
		int counter = 0;
		string str1 = this.tbSerialNum.TextBoxValue;
		for (int i = 0; i < str1.Length; i++)
		{
			if (Char.IsLetter(str1[i]))
			{
				counter = counter + 1;
			}
		}
		// A valid serial is non-empty, has at most one letter, starts with that letter and is at
		// least 12 characters long. For example, "A12345678901" passes, "AB1234567890" fails
		// because the count is 2, and "123456789012A" fails because its first character is a
		// digit. The empty test comes first so that `[0]` is never read on an empty string.
		if (this.tbSerialNum.TextBoxValue == "" || counter > 1 || !Char.IsLetter(this.tbSerialNum.TextBoxValue[0]) || this.tbSerialNum.TextBoxValue.Count() < 12 ) 
		{
			MessageBox.Show(Localize.LocalMessage("factory_msg_Invalid_Serial_Number", "M1013"));
			this.tbSerialNum.Focus();
			return;
		}
        
		// The model number is only checked for being non-empty; it has no format rule.
		if (this.tbModelNum.TextBoxValue == "")
		{
			MessageBox.Show(Localize.LocalMessage("factory_msg_Invalid_Model_Number", "M1014"));
			this.tbModelNum.Focus();
			return;
		}

            if (MessageBox.Show(_localize.LocalString("factory_msg_sure_save_factory_settings"), "Alert !", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // `UpdateStatusBar` returns the colour that was showing before the busy colour was
                // set. Both the success path and the failure path restore that colour.
                Color oldColor = this.UpdateStatusBar(_localize.LocalString("localized_msg_Operation_In_Progress"), m_colorBusy);
                try
                {
                    // This writes whatever the configuration fields hold. The text boxes are only
                    // validated here; their values reach the fields through the leave and
                    // data-changed handlers in this class.
                    m_selectedAED.Configuration.Save();
                    this.UpdateStatusBar("", oldColor);
                }
                catch (Exception err)
                {
                    // A failed save restores the status bar, is logged and is reported to the
                    // user in a message box.
                    this.UpdateStatusBar("", oldColor);
                    Logger.Instance.LogString("M1076. Exception in saving factory parameter changes: " + err.ToString());
                    MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1076"));
                }
            }
        }
        else
        {
            // Anything that is not a real AED gets only the not-connected message, and nothing is
            // saved.
            MessageBox.Show(this._localize.LocalString("localized_msg_AED_not_Connected"));
        }

    }
    private void ConfigControlAED_Leave(object sender, EventArgs e)
    {
        if (sender.Equals(tpSelfTestHistory))
        {
            // do nothing
        }
    }
    /// <summary>
    /// Stores the manufacture date as the number of seconds from `Globals.EPOCH`, written as a
    /// decimal string. For example, a date exactly one day after the epoch gives `TotalSeconds`
    /// 86400 and stores "86400". A time of day that is not a whole second would add a fractional
    /// part to the string. The null chain skips the update when no AED or configuration is loaded.
    /// </summary>
    private void UiCalanderControl1_DataChanged(object sender, EventArgs e)
    {
        if (m_selectedAED != null && this.uiCalanderControl1 != null && m_selectedAED.Configuration != null && m_selectedAED.Configuration.Data != null && m_selectedAED.Configuration.Data.ManufactureDateFld != null)
        {
            TimeSpan ts = this.uiCalanderControl1.GetManufacturedate - Globals.EPOCH; // seconds since 1970
            m_selectedAED.Configuration.Data.ManufactureDateFld.Value = ts.TotalSeconds.ToString();
            this.ChkFactoryFieldsDirty();
        }

    }
    private void CbGlobalBehavior_Datachanged(object sender, EventArgs e)
    {
        this.ChkFactoryFieldsDirty();
    }
    /// <summary>
    /// Marks the factory fields dirty whenever the dual-language choice changes. When the new value
    /// is exactly the string "Disabled", it also resets the primary language to the first entry of
    /// its `EnumValues`.
    /// </summary>
    private void CbDualLanguage_Datachanged(object sender, EventArgs e)
    {
        if (this.cbDualLanguage != null && this.cbDualLanguage.UnderlyingData != null)
        {
            this.ChkFactoryFieldsDirty();
            if (m_selectedAED != null && m_selectedAED.Configuration != null && m_selectedAED.Configuration.Data != null && m_selectedAED.Configuration.Data.PrimaryLanguageFld != null && this.cbDualLanguage.UnderlyingData.Value == "Disabled")
            {
                m_selectedAED.Configuration.Data.PrimaryLanguageFld.Value = m_selectedAED.Configuration.Data.PrimaryLanguageFld.EnumValues[0];
            }
        }
    }
    /// <summary>
    /// Handles two cases. On the rescue tab with an empty rescue tree, a "no rescues" message is
    /// shown and the method returns when `ConnectedAEDs` is non-empty or the selected AED is not
    /// connected and ready. On the self-test history tab, the event log control is filled the first
    /// time the tab is shown.
    /// </summary>
    private void TabMain_SelectedIndexChanged(object sender, EventArgs e)
    {
        // note that if m_selectedAED.IsConnectedAndReady is true but AedRecord in AEDStore.Instance.ConnectedAEDs is not ready.
        // user will not get a correct rescue data if he refreshes rescues.
        if (m_selectedAED != null && tabMain.SelectedTab == tpRescuetab)
            if (treeViewRescues.Nodes.Count == 0) // Get Rescues
                if (AEDStore.Instance.ConnectedAEDs.Count() != 0 || !m_selectedAED.IsConnectedAndReady)
                {
                    MessageBox.Show(Localize.LocalMessage("localized_msg_No_rescues_in_this_AED", "M1012"));
                    return;
                }
        // `eventLogLoaded` stops the event log from being rebuilt on each later visit while the
        // flag stays set. An `eventLogAED` that is null skips the load and leaves the flag false.
        if (tabMain.SelectedTab == tpSelfTestHistory && !eventLogLoaded && eventLogAED != null)
        {
            eventLogAED.UpdateEventLogControl();
            eventLogLoaded = true;
        }
    }

    /// <summary>
    /// Runs when the user navigates away from `thisAED` while its configuration has unsaved field
    /// changes. Yes saves the configuration in the background, clears `m_LastSelectedAED` and sets
    /// `aedSaveChanges`. No reverts the config control and redraws the factory tab. When the fields
    /// are not dirty, or the AED has no configuration data, nothing happens.
    /// </summary>
    private void SaveOrDiscardChanges_Navigation(AED thisAED)
    {
        if (thisAED == null || thisAED.Configuration == null || thisAED.Configuration.Data == null) return;
        if (thisAED.Configuration.Data.FieldsDirty)
        {
            if (MessageBox.Show(_localize.LocalString("localized_msg_Config_Modified_Save_q"), Localize.LocalMessage("locallzed_string_Alert") + "!", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(() =>
                    {
                        // The lambda runs later, on the background task, so the null checks are
                        // repeated there before `Save` is called.
                        if (thisAED != null && thisAED.Configuration != null)
                        {
                            thisAED.Configuration.Save();
                            m_LastSelectedAED = null;
                        }
                    }));

                    // This is reached only when no exception came out of `WaitFor`. An exception
                    // skips it and goes to the M1015 message and log entry.
                    this.aedSaveChanges = true;
                }
                catch (Exception excpt)
                {
                    MessageBox.Show(Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1015"));
                    Logger.Instance.LogString("M1015. There was an error saving the configuration. " + excpt.ToString());
                }
            }
            else
            {
                try
                {
                    // The revert has to come before `UpdateFacotryTab` so that the factory tab
                    // shows the restored values. A failure here is only logged as M1038; the user
                    // sees no message.
                    this.configControlAED.RevertChangestoConfig();
                    this.UpdateFacotryTab();
                }
                catch (Exception e)
                {
                    Logger.Instance.LogString("M1038. There was an error while trying to discard configuration changes. " + e.ToString());
                }
            }
        }
    }

    #region private void TbSerialNum_uiTxtBoxLeave(object sender, EventArgs e)
    /// <summary>
    /// Copies a non-empty serial text into `AEDSerialFld`. An empty box shows the invalid-serial
    /// message and puts back the field's `OrigValue`. Only emptiness is checked here; the full
    /// serial rule is applied by the save button. The dirty check runs in both cases.
    /// </summary>
    private void TbSerialNum_uiTxtBoxLeave(object sender, EventArgs e)
    {
        if (this.tbSerialNum == null || m_selectedAED == null || m_selectedAED.Configuration == null || m_selectedAED.Configuration.Data == null || m_selectedAED.Configuration.Data.AEDSerialFld == null) return;
        if (!string.IsNullOrEmpty(this.tbSerialNum.TextBoxValue))
        {
            this.m_selectedAED.Configuration.Data.AEDSerialFld.Value = this.tbSerialNum.TextBoxValue;
        }
        else
        {
            MessageBox.Show(Localize.LocalMessage("factory_msg_Invalid_Serial_Number", "M1016"));
            this.m_selectedAED.Configuration.Data.AEDSerialFld.Value = this.m_selectedAED.Configuration.Data.AEDSerialFld.OrigValue;
        }
        this.ChkFactoryFieldsDirty();
    }
    #endregion private void TbSerialNum_uiTxtBoxLeave(object sender, EventArgs e)
    #region private void TbModelNum_uiTxtBoxLeave(object sender, EventArgs e)
    /// <summary>
    /// Works the same way as the serial handler, for `ModelNumberFld`. An empty model box restores
    /// `OrigValue` after showing message M1017.
    /// </summary>
    private void TbModelNum_uiTxtBoxLeave(object sender, EventArgs e)
    {
        if (this.tbModelNum == null || m_selectedAED == null || m_selectedAED.Configuration == null || m_selectedAED.Configuration.Data == null || m_selectedAED.Configuration.Data.ModelNumberFld == null) return;
        if (!string.IsNullOrEmpty(this.tbModelNum.TextBoxValue))
        {
            this.m_selectedAED.Configuration.Data.ModelNumberFld.Value = this.tbModelNum.TextBoxValue;
        }
        else
        {
            MessageBox.Show(Localize.LocalMessage("factory_msg_Invalid_Model_Number", "M1017"));
            this.m_selectedAED.Configuration.Data.ModelNumberFld.Value = this.m_selectedAED.Configuration.Data.ModelNumberFld.OrigValue;
        }
        this.ChkFactoryFieldsDirty();
    }
    #endregion private void TbModelNum_uiTxtBoxLeave(object sender, EventArgs e)

    #region Import / Export EventHandlers
    private void BtnImportAED_Click(object sender, EventArgs e)
    {
        OpenFileDialog ofd = new OpenFileDialog();
        if (ofd == null)
        {
            Logger.Instance.LogString("M1039. Failed creating OpenFileDialog");
            return;
        }
        // Both filter entries use the localized "All Files" label; one selects *.gz and the other
        // *.zip.
        ofd.Filter = _localize.LocalString("localized_string_All_Files") + " (*.gz)|*.gz|" + _localize.LocalString("localized_string_All_Files") + "(*.zip)|*.zip";
        // *.gz Single AED data; *.zip Multiple AED data

        if (ofd.ShowDialog(this) == DialogResult.OK)
        {
            if (string.IsNullOrEmpty(ofd.FileName))
            {
                return;
            }

            //Single AED data
            if (Utility.IsExpectedExtNoCase(ofd.FileName, ".gz"))
            {
                // Single-AED import. The .gz file is unpacked next to itself, and the file name
                // without ".gz" is used as the import source. After import, the path returned by
                // `ReplaceFileExtension` is deleted when it is not null.
                BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(() =>
                {
                    FileInfo gzFileInfo = new FileInfo(ofd.FileName);
                    if (gzFileInfo != null)
                    {
                        Utility.UnZipExportedFile(gzFileInfo.FullName);
                        string xmlFilered = Utility.RemoveExtenstionNoCase(ofd.FileName, ".gz");
                        if (!string.IsNullOrEmpty(xmlFilered))
                        {
                            gzFileInfo = new FileInfo(xmlFilered);
                        }
                        else
                        {
                            gzFileInfo = null;
                            // invalid gz format
                        }
                        if (gzFileInfo != null)
                        {
                            try
                            {
                                AedRecord NewlyImportedAed = backingStore.ImportAED(gzFileInfo);
                                string check = Utility.ReplaceFileExtension(gzFileInfo.FullName, ".gz", ".xml");
                                if (check != null)
                                {
                                    File.Delete(check);
                                }
                                // When the imported serial equals the serial of the AED on screen,
                                // compared case-sensitively with `string.Compare`, the AED is
                                // reloaded from the new record so that the displayed data and
                                // rescues reflect the import.
                                if (m_selectedAED != null && m_selectedAED.Data != null && NewlyImportedAed != null && !string.IsNullOrEmpty(NewlyImportedAed.Serial) && !string.IsNullOrEmpty(m_selectedAED.Data.Serial) && string.Compare(NewlyImportedAed.Serial, m_selectedAED.Data.Serial) == 0)
                                {
                                    m_selectedAED = NewlyImportedAed.LoadAllAedData();
                                    UpdateRescues();
                                }
                            }
                            catch (Exception exception)
                            {
                                // Import errors are only logged as M1072. No message is shown, and
                                // the list refresh after `WaitFor` still runs.
                                Logger.Instance.LogString("M1072. Failed importing gz file" + exception.ToString());
                            }
                        }
                        else
                        {
                            Logger.Instance.LogString("M1070. Failed creating FileInfo");
                            // This `return` leaves only the background lambda. The
                            // `RefreshAEDList` call after `WaitFor` still runs.
                            return;
                        }
                    }
                    else
                    {
                        Logger.Instance.LogString("M1071. Failed creating FileInfo");
                    }
                }));
                // The list is refreshed after the background work finishes, whether or not the
                // import succeeded.
                this.RefreshAEDList(true);
            }
            else if (Utility.IsExpectedExtNoCase(ofd.FileName, ".zip"))
                // Multiple data
            {
                // Multi-AED import. `ImportZipppedAEDRaw` fills `AedRecords` and returns whether
                // anything was imported. Each record whose serial matches the selected AED reloads
                // `m_selectedAED`, so if several records match, the last one wins.
                BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(() =>
                {
                    List<AedRecord> AedRecords = new List<AedRecord>();
                    if (AedRecords != null)
                    {
                        if (backingStore.ImportZipppedAEDRaw(ofd.FileName, AedRecords))
                        {
                            if (m_selectedAED != null && m_selectedAED.Data != null && !String.IsNullOrEmpty(m_selectedAED.Data.Serial))
                            {
                                foreach (AedRecord record in AedRecords)
                                {
                                    if (record != null)
                                    {
                                        if (string.Compare(record.Serial, m_selectedAED.Data.Serial) == 0)
                                        {
                                            try
                                            {
                                                m_selectedAED = record.LoadAllAedData();
                                                UpdateRescues();
                                            }
                                            catch (Exception exception)
                                            {
                                                // A failed reload is logged with the record's
                                                // serial, and the loop goes on to the remaining
                                                // records.
                                                Logger.Instance.LogString("M1074. Error adding AED: " + record.Serial + ". " + exception.ToString());
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            Logger.Instance.LogString("M1073. Imported none from zip file");
                            // Like the .gz branch, this `return` exits only the lambda, so the
                            // refresh below still happens.
                            return;
                        }
                    }
                    else
                    {
                        Logger.Instance.LogString("M1040. Failed creating AedRecord list");
                    }
                }));
                this.RefreshAEDList(true);
            }
            // If not valid file type
            else
            {
                // Any file name that ends in neither .gz nor .zip, ignoring case, is logged as
                // M1041 and reported to the user; nothing is imported.
                Logger.Instance.LogString("M1041. Invalid file type. Import data failed. " + ofd.FileName);
                MessageBox.Show(_localize.LocalString("locallzed_msg_Unable_to_Import"));
                return;
            }
        }
    }
    /// <summary>
    /// Exports the AED whose record is the `Tag` of the selected tree node. The save dialog
    /// suggests "&lt;serial&gt;.gz" in the configured export path, or on the desktop when no export
    /// path is set. Patient information is always included, because `includePatientInfo` is fixed
    /// to true.
    /// </summary>
    private void BtnExportAED_Click(object sender, EventArgs e)
    {
        if (this.treeViewAEDs.SelectedNode != null)
        {
            AedRecord aedRec = this.treeViewAEDs.SelectedNode.Tag as AedRecord;
            if (aedRec != null)
            {
                bool includePatientInfo = true;
                SaveFileDialog sfd = new SaveFileDialog();
                if (sfd == null)
                {
                    Logger.Instance.LogString("M1042. Failed creating SaveFileDialog");
                    return;
                }
                sfd.DefaultExt = "gz";
                if (!string.IsNullOrEmpty(AppConfig.Preferences.ExportPath))
                {
                    sfd.InitialDirectory = AppConfig.Preferences.ExportPath;
                }
                else
                {
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                // Export Single AED Data (*.gz)
                sfd.FileName = aedRec.Serial + ".gz";
                sfd.Filter = _localize.LocalString("localized_string_All_Files") + " (*.gz)|*.gz";

                try
                {
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(() =>
                        {
                            // The XML is written to the chosen name with ".gz" replaced by ".xml"
                            // and then compressed. For example, choosing "D:\out\A123.gz" writes
                            // "D:\out\A123.xml" before `ZipExportedFile` runs on it.
                            FileInfo fi = new FileInfo(sfd.FileName.Replace(".gz", ".xml"));
                            AEDStore.ExportAED(aedRec, fi, includePatientInfo);
                            Utility.ZipExportedFile(fi.FullName, fi.Name);
                        }));
                    }
                }
                catch (Exception exception)
                {
                    // Errors from the dialog or from the export reaching this catch are logged as
                    // M1043 without a message to the user.
                    Logger.Instance.LogString("M1043. " + exception.ToString());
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
    /// <summary>
    /// Removes every disconnected AED that has no `DeviceID` and is not connected over USB. Each
    /// one is cleared from the store first, and then its data folder is deleted recursively.
    /// Because one `try` wraps the whole loop, the first exception stops the remaining deletions
    /// and skips `RefreshAEDList`.
    /// </summary>
    private void ClearLocalDatabase()
    {
        try
        {
            if (AEDStore.Instance.DisconnectedAEDs.Count() > 0)
            {
                foreach (var aed in AEDStore.Instance.DisconnectedAEDs)
                {
                    if (string.IsNullOrEmpty(aed.DeviceID) && !aed.IsConnectedUsb())
                    {
                        // The path is read before `ClearAEDfromDB` runs, and the folder is deleted
                        // only after the database entry is gone.
                        string path = aed.AedFullPath;
                        AEDStore.Instance.ClearAEDfromDB(aed);
                        Directory.Delete(path, true);
                    }
                }
                RefreshAEDList(true);
            }
        }
            catch (Exception err)
            {
                Logger.Instance.LogString("M1044. Exception during delete: " + err.ToString());
            }
        }
        #endregion
        #region Treeview EventHandlers
        private void TreeViewAEDs_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only users at `FACTORY` level get either context menu; every other user level
            // returns here.
            if (AppConfig.UserLevel != Permission.FACTORY)
                return;

            #region Context menu to delete selected Aed
            // The first menu is for a leaf node whose parent is the "Not Connected" group. That
            // group is recognised by its localized text, so it matches only when the node text and
            // the localized string agree.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Node.FirstNode == null && e.Node.Parent != null && e.Node.Parent.Text == _localize.LocalString("localized_string_Not_Connected"))
            {
                AedRecord selectedAED = e.Node.Tag as AedRecord;
                // The menu is not offered for an AED that is connected over USB at the time of the
                // click.
                if (AppConfig.UserLevel == Permission.FACTORY && !selectedAED.IsConnectedUsb())
                {
                    ContextMenu cm = new ContextMenu();
                    MenuItem remove_AED_FromDB = new MenuItem(Localize.LocalMessage("factory_string_Remove_AED_from_Database"));

                    if (cm == null || remove_AED_FromDB == null)
                    {
                        Logger.Instance.LogString("M1045. Failed creating Context menu");
                        return;
                    }
                    remove_AED_FromDB.Click += delegate(object o, EventArgs args)
                    {
                        // Counts the disconnected AEDs by enumerating them. With none, message
                        // M1018 is shown instead of the confirmation.
                        UInt32 cntDisconnectedAED = 0;
                        foreach (AedRecord record in AEDStore.Instance.DisconnectedAEDs) {
                            cntDisconnectedAED++;
                        }
                        if (cntDisconnectedAED > 0)
                        {
                            if (MessageBox.Show(Localize.LocalMessage("factory_msg_confirm_Remove_AED_from_Database"), _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(() =>
                                {
                                    // The handler reads the node's record again at click time
                                    // instead of using the value from menu creation, because that
                                    // captured variable is set to null once the menu has been
                                    // shown.
                                    selectedAED = e.Node.Tag as AedRecord;
                                    if (string.IsNullOrEmpty(selectedAED.DeviceID) && !selectedAED.IsConnectedUsb())
                                    {
                                        AEDStore.Instance.ClearAEDfromDB(selectedAED);
                                        DirectoryInfo _aedDir = new DirectoryInfo(selectedAED.AedFullPath);
                                        if (_aedDir != null && _aedDir.Exists)
                                        {
                                            try
                                            {
                                                // Only the files directly in the AED folder are
                                                // removed before the folder itself. If a subfolder
                                                // is left, `DirectoryInfo.Delete()` throws, and that
                                                // exception is logged as M1048.
                                                foreach (FileInfo file in _aedDir.GetFiles()) {
                                                    file.Delete();
                                                }
                                                _aedDir.Delete();
                                            }
                                            catch (Exception err)
                                            {
                                                Logger.Instance.LogString("M1048. Failed deleting AED data: " + err.ToString());
                                            }
                                        }
                                        else
                                        {
                                            Logger.Instance.LogString("M1046. Invalid DirectoryInfo");
                                        }
                                    }
                                    else if (selectedAED.IsConnectedUsb() && !AEDStore.Instance.USBConnected)
                                    {
                                        AEDStore.Instance.ClearAEDfromDB(selectedAED);
                                        DirectoryInfo _usbSynchPath = new DirectoryInfo(selectedAED.AedFullPath);
                                        if (_usbSynchPath != null && _usbSynchPath.Exists)
                                        {
                                            try
                                            {
                                                foreach (FileInfo file in _usbSynchPath.GetFiles()) {
                                                    file.Delete();
                                                }
                                                _usbSynchPath.Delete();
                                            }
                                            catch (Exception err)
                                            {
                                                Logger.Instance.LogString("M1049. Failed deleting AED data: " + err.ToString());
                                            }
                                        }
                                        else
                                        {
                                            Logger.Instance.LogString("M1047. Invalid DirectoryInfo");
                                        }
                                    }
                                    else if (selectedAED.IsConnectedUsb() && AEDStore.Instance.USBConnected)
                                    {
                                        // While the USB store is connected, removing a USB AED is
                                        // refused and only the message is shown.
                                        MessageBox.Show(Localize.LocalMessage("factory_string_Canont_Remove_AED_from_USB_Stick", "M1023"));
                                    }
                                    selectedAED = null;
                                }));

                            }
                        }
                        else
                        {
                            MessageBox.Show(Localize.LocalMessage("localized_msg_No_AED_in_Database", "M1018"));
                        }
                    };

                    MenuItem deleteRescues = new MenuItem(_localize.LocalString("localized_string_Delete_Rescues"));

                    deleteRescues.Click += delegate(object o, EventArgs args)
                    {
                        if (MessageBox.Show(_localize.LocalString("localized_msg_confirm_delete_all_rescues"), _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(() =>
                            {
                                selectedAED = e.Node.Tag as AedRecord;
                                // Rescues are deleted only for an AED that has no `DeviceID` and
                                // is connected neither directly nor over USB. Any other AED gets
                                // message M1024. A false result from `DeleteAllRescues` shows the
                                // clear-failed message.
                                if (string.IsNullOrEmpty(selectedAED.DeviceID) && !selectedAED.IsConnectedAED() && !selectedAED.IsConnectedUsb())
                                {
                                    if (!selectedAED.DeleteAllRescues())
                                    {
                                        MessageBox.Show(Localize.LocalMessage("factory_msg_Rescue_Clear_failed"));
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Localize.LocalMessage("factory_string_Canont_Remove_Rescues_from_USB_Stick", "M1024"));
                                }
                                selectedAED = null;
                            }));
                            // These lines run after `WaitFor`, even when the deletion was refused.
                            // The rescue tab control is hidden once the selected AED has no
                            // rescues left.
                            UpdateRescues();
                            if (m_selectedAED != null && m_selectedAED.RescueList != null && m_selectedAED.RescueList.Count() == 0)
                                tabControl3.Visible = false;
                        }
                    };
                    cm.MenuItems.Add(remove_AED_FromDB);
                    cm.MenuItems.Add(deleteRescues);

                    // The menu opens at the click point, given in tree-view coordinates.
                    cm.Show(treeViewAEDs, new Point(e.X, e.Y));
                }
                // Clearing the variable is harmless, because each menu handler reads the node's
                // `Tag` again before using it.
                selectedAED = null;
            }
            #endregion Context menu to delete selected Aed

            #region Context Menu to remove all aeds from disconnected list
            // The second menu belongs to the "Not Connected" group node itself, which must have at
            // least one child. It offers to clear every eligible disconnected AED through
            // `ClearLocalDatabase` after a confirmation.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Node.FirstNode != null && e.Node.Text == _localize.LocalString("localized_string_Not_Connected"))
            {
                ContextMenu cm = new ContextMenu();
                MenuItem clearDatabase = new MenuItem(_localize.LocalString("localized_string_Clear_AED_Manager_Database"));

                clearDatabase.Click += new EventHandler(delegate(object o, EventArgs args)
                {
                    UInt32 cntDisconnectedAED = 0;
                    foreach (AedRecord record in AEDStore.Instance.DisconnectedAEDs) {
                        cntDisconnectedAED++;
                    }
                    if (cntDisconnectedAED > 0)
                    {
                        if (MessageBox.Show(_localize.LocalString("localized_msg_confirm_clear_database"), _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            ClearLocalDatabase();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_msg_No_AED_in_Database", "M1019"));
                    }
                });
                cm.MenuItems.Add(clearDatabase);
                cm.Show(treeViewAEDs, new Point(e.X, e.Y));
            }
            #endregion Context Menu to remove all aeds from disconnected list
        }

        /// <summary>
        /// Builds a right-click menu for a rescue node with Save report, Print report and Export
        /// items. A Delete item is added only for `FACTORY` users when the selected AED is not in
        /// the `Connected` state. If creating any item fails, the method returns before the menu is
        /// shown.
        /// </summary>
        private void TreeViewRescues_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Node.Tag is RescueRecord)
            {
                ContextMenu cm = new ContextMenu();
                MenuItem generateRescueReport_Save = new MenuItem(_localize.LocalString("localized_string_Save_Rescue_Report"));
                if (cm == null || generateRescueReport_Save == null)
                {
                    Logger.Instance.LogString("M1050. Failed creating GenerateRescueReport_Save menu");
                    return;
                }
                generateRescueReport_Save.Click += new EventHandler(delegate(object o, EventArgs args)
                {
                    this.MnGenerateRescueReport(false,true);
                });
                cm.MenuItems.Add(generateRescueReport_Save);

                MenuItem generateRescueReport_Print = new MenuItem(_localize.LocalString("localized_string_Print_Rescue_Report"));
                if (generateRescueReport_Print == null)
                {
                    Logger.Instance.LogString("M1050. Failed creating GenerateRescueReport_Print menu");
                    return;
                }

                generateRescueReport_Print.Click += new EventHandler(delegate(object o, EventArgs args)
                {
                    this.MnGenerateRescueReport(true, true);
                });

                // The rescue is captured when the menu is built, so Export acts on the node that
                // was right-clicked even if the selection changes later.
                RescueRecord rec = (RescueRecord)e.Node.Tag;
                cm.MenuItems.Add(generateRescueReport_Print);

                MenuItem generateRescue_Export = new MenuItem(_localize.LocalString("localized_string_Export"));
                if (generateRescue_Export == null)
                {
                    Logger.Instance.LogString("M1050. Failed creating GenerateRescue_Export menu");
                    return;
                }

                generateRescue_Export.Click += new EventHandler(delegate(object o, EventArgs args)
                {
                    this.ExportSingleRescue(this.m_selectedAED, rec, true);
                });
                cm.MenuItems.Add(generateRescue_Export);

                MenuItem deleteRescue = new MenuItem(_localize.LocalString("factory_string_delete_rescue_from_database"));
                if (deleteRescue == null)
                {
                    Logger.Instance.LogString("M1050. Failed creating DeleteRescue menu");
                    return;
                }

                deleteRescue.Click += new EventHandler(delegate(object o, EventArgs args)
                {
                    RescueRecord rr = e.Node.Tag as RescueRecord;
                    // Connection and USB state are checked again at click time. For a connected or
                    // USB AED, the item does nothing and no prompt appears.
                    if (!m_selectedAED.IsConnected && !m_selectedAED.IsUSB)
                    {
                        if (MessageBox.Show(_localize.LocalString("localized_msg_confirm_delete_this_rescue"), _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // After the rescue is deleted, `UpdateRescues` rebuilds the rescue
                            // tree so that the removed node disappears.
                            m_selectedAED.DeleteOneRescue(rr,true);
                            UpdateRescues();
                        }
                    }
                });

                if (AppConfig.UserLevel == Permission.FACTORY && (m_selectedAED != null && m_selectedAED.ConnectedState != AEDConnectedState.Connected))
                    cm.MenuItems.Add(deleteRescue);

                cm.Show(treeViewRescues, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// When Up or Down is pressed, the rescue of the currently selected node is loaded. Nodes
        /// whose `Tag` is not a `RescueRecord` are ignored.
        /// </summary>
        private void TreeViewRescues_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (treeViewRescues.SelectedNode != null && treeViewRescues.SelectedNode.Tag is RescueRecord)
                    this.ChangeToRescue(treeViewRescues.SelectedNode.Tag as RescueRecord);
            }
        }
        #endregion
    #endregion Event Handler Methods
    }
}
