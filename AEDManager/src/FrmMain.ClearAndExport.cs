/*
 * Handles the main form's maintenance actions: translating UI text, factory-only data clearing,
 * raw rescue data extraction, single-rescue export, and showing controls by user level. The three
 * clear handlers follow the same pattern. Each checks the selected AED and asks for confirmation,
 * then runs the clearing steps inside BackgroundTaskStatusBox.WaitFor. After that it reports the
 * result, switches to the Summary tab, shuts the AED down and refreshes the tabs. The export and
 * raw-extract paths set the status bar with UpdateStatusBar and then restore it using the colour
 * that call returned. Most failures are logged with an M-numbered code, and some also show a
 * localized message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.Diagnostics;
using System.IO;
using Ionic.Zip;
using Obretec.PDFOne;                 // to print rescue reports. 
using Obretec.PDFOne.PDFPrinter;      // to print rescue reports.	
using System.Management;

namespace AEDManager
{
    /// <summary>
    /// Main Form for AED Manager
    /// </summary>
    public partial class FrmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pulls every visible caption from _localize by key, then asks the embedded user controls
        /// to localize themselves last. All assignments share one try block, so an exception
        /// partway through leaves the remaining controls with their previous text, and the failure
        /// is only logged.
        /// </summary>
        private void LocalizeUIText()
        {
            // Without a localizer no key can be resolved, so the method logs and leaves every
            // caption unchanged.
            if (_localize == null)
            {
                Logger.Instance.LogString("M1051. _localize not created");
                return;
            }

            try
            {
                // tab names
                tpSummary.Text = _localize.LocalString("localized_string_Summary");
                tpSelfTestHistory.Text = _localize.LocalString("localized_string_Event_Log");
                tpRescuetab.Text = _localize.LocalString("localized_string_Rescues");
                tpRescueCenter.Text = _localize.LocalString("localized_string_Rescue_Center");
                tpResWaveform.Text = _localize.LocalString("localized_string_Waveform_Events");

                // Rescue Center tab strings
                tsbSaveToDB.Text = _localize.LocalString("localized_string_Save_Changes");
                tsbRescueExport.Text = _localize.LocalString("localized_string_Export");
                tpResSummary.Text = _localize.LocalString("localized_string_Summary");
                lblRescues.Text = _localize.LocalString("localized_string_Rescue_Summary");
                groupBox8.Text = _localize.LocalString("localized_string_Incident_Information");
                label48.Text = _localize.LocalString("localized_string_Incident_ID");
                label32.Text = _localize.LocalString("localized_string_Rescue_Duration");
                label49.Text = _localize.LocalString("localized_string_Date_Time");
                label30.Text = _localize.LocalString("localized_string_Number_of_Shocks");
  
                // AED Snapshot (used to be Rescue Config) strings
                tpRescueConfig.Text = _localize.LocalString("localized_string_AED_Snapshot");

                // Device Configuration (used to be USB Stick) strings
                tpUSBStick.Text = _localize.LocalString("localized_string_USB_Flash_Drive");
                label27.Text = _localize.LocalString("localized_string_Name");

                //// Factory Settings Tab stings
                tpDebug.Text = _localize.LocalString("factory_string_Debug");
                buttonLoadLog.Text = _localize.LocalString("factory_string_Load_Log");
                buttonBrowseEL.Text = _localize.LocalString("localized_string_Browse");
                buttonPrevConfig.Text = _localize.LocalString("factory_string_Preview_Config_XML");
                button2.Text = _localize.LocalString("factory_string_Do_SP_UPG");
                groupBox2.Text = _localize.LocalString("factory_string_Send_Intent");
                buttonSendIntent.Text = _localize.LocalString("factory_string_Send");
                buttonGetStatus.Text = _localize.LocalString("factory_string_Get_Status");
                groupBox1.Text = _localize.LocalString("factory_string_Boot_Code_Upgrade");
                buttonBootGo.Text = _localize.LocalString("localized_string_Go");
                buttonBootBrowse.Text = _localize.LocalString("localized_string_Browse");
                button3.Text = _localize.LocalString("factory_string_Reset_Config_to_null");
                buttonConfigDebug.Text = _localize.LocalString("factory_string_Config_Debug");
                groupBox12.Text = _localize.LocalString("factory_string_Write_To_AED");
                buttonWriteGo.Text = _localize.LocalString("localized_string_Go");
                buttonDebugBrowseWrite.Text = _localize.LocalString("localized_string_Browse");
                label22.Text = _localize.LocalString("factory_string_Local_File_Path");
                label23.Text = _localize.LocalString("factory_string_File_Name_on_AED");
                groupBox11.Text = _localize.LocalString("factory_string_Read_From_AED");
                buttonReadGo.Text = _localize.LocalString("localized_string_Go");
                buttonDebugBrowseRead.Text = _localize.LocalString("localized_string_Browse");
                label21.Text = _localize.LocalString("factory_string_Destination_Folder");
                label20.Text = _localize.LocalString("factory_string_Relative_File_Name_AED");
                Temporary.Text = _localize.LocalString("factory_string_Temporary");

                // AED Summary Tab Strings
                label46.Text = _localize.LocalString("localized_string_Battery_Type");
                label47.Text = _localize.LocalString("localized_string_Install_Date");
                button1.Text = _localize.LocalString("localized_string_Details");

                // left Panel strings
                labelUserDefIDL.Text = _localize.LocalString("UserDefID");
                labelAEDModelL.Text = _localize.LocalString("model_number");
                labelAEDSerialL.Text = _localize.LocalString("AED_Serial");
                labelNumRescuesL.Text = _localize.LocalString("localized_string_Number_Of_Rescues");
                label11.Text = _localize.LocalString("AED") + " " + _localize.LocalString("localized_string_Software_Version");
                label12.Text = _localize.LocalString("factory_string_AED_Manager") + _localize.LocalString("localized_string_Software_Version");
                label14.Text = _localize.LocalString("localized_string_BATTERY_INFO");

                buttonEject.Text = _localize.LocalString("factory_string_Eject_AED");
                buttonShutdown.Text = _localize.LocalString("factory_string_Restart_AED");
                buttonClearRescues.Text = _localize.LocalString("factory_string_Clear_All_Rescues");
                tpFactory.Text = _localize.LocalString("factory_string_Factory");
                grpBoxReset.Text = _localize.LocalString("factory_string_Reset");
                btnClearReascues.Text = _localize.LocalString("factory_string_Clear_All_Rescues");
                btnClearEventLog.Text = _localize.LocalString("factory_string_Clear_Event_Log");
                btnClearAllData.Text = _localize.LocalString("factory_string_Clear_All_Data");
                btnSaveFactoryParams.Text = _localize.LocalString("factory_string_Save_Factory_Param");
                label1.Text = _localize.LocalString("factory_string_FACTORY_SETTINGS");
                cbDualLanguage.DisplayText = _localize.LocalString("dual_language");
                cbGlobalBehavior.DisplayText = _localize.LocalString("factory_string_Global_Behavior");
                uiCalanderControl1.DisplayText = _localize.LocalString("manufacturing_date");
                tbSerialNum.DisplayText = _localize.LocalString("localized_string_Serial_Number");
                tbModelNum.DisplayText = _localize.LocalString("localized_string_Model_Number");

                // menu strings
                mnFile.Text = "&" + _localize.LocalString("localized_string_File");
                importExportWizardToolStripMenuItem.Text = _localize.LocalString("localized_string_Import");
                ToolStripImportAED.Text = _localize.LocalString("localized_string_Import_AED_data_from_file");
                FileMenuExportAED.Text = _localize.LocalString("localized_string_Export");
                ToolStripexportAED.Text = _localize.LocalString("localized_string_Selected_AED_Data_to_Single_File");
                mnExit.Text = "&" + _localize.LocalString("localized_string_Exit");
                settingsToolStripMenuItem.Text = _localize.LocalString("localized_string_Settings");
                preferencesToolStripMenuItem.Text = _localize.LocalString("localized_string_Preferences");
                generateReportToolStripMenuItem.Text = _localize.LocalString("localized_string_Generate_Report");
                saveAEDReportToolStripMenuItem.Text = _localize.LocalString("localized_string_Save_AED_Report");
                printAEDReportToolStripMenuItem.Text = _localize.LocalString("localized_string_Print_AED_Report");
                clearDBExitToolStripMenuItem.Text = _localize.LocalString("localized_string_Clear_AED_Manager_Database") + " & &"
                                                    + _localize.LocalString("localized_string_Exit");
                helpToolStripMenuItem.Text = _localize.LocalString("localized_string_Help");
                aboutToolStripMenuItem.Text = _localize.LocalString("localized_string_About");

                //toolbar tooltips
                tsbSave.Text = _localize.LocalString("localized_string_Save_To_AED");
                tsbUndo.Text = _localize.LocalString("localized_string_Undo_All_Changes");
                toolStripDropDownButton1.Text = _localize.LocalString("localized_string_Import");
                btnImportAED.Text = _localize.LocalString("localized_string_Import_AED_data_from_file");
                toolStripDropDownButton2.Text = _localize.LocalString("localized_string_Export");
                btnExportAED.Text = _localize.LocalString("localized_string_Selected_AED_Data_to_Single_File");
                btnPrintSaveReport.Text = _localize.LocalString("localized_string_Generate_Report");
                SaveAEDReport.Text = _localize.LocalString("localized_string_Save_AED_Report");
                printAEDReport.Text = _localize.LocalString("localized_string_Print_AED_Report");

                this.Text = _localize.LocalString("factory_string_AED_Manager");
                tpResIncident.Text = _localize.LocalString("localized_string_Incident");
                viiewHelpToolStripMenuItem.Text = _localize.LocalString("localized_string_View_Help");

                ////// call to other user controls
                configControlAED.LocalizeUIText();
                configControlRescue.LocalizeUIText();
                wfDisplay.LocalizeUiText();
                eventLogAED.LocalizeUiText();
                selfTestAEDUC.LocalizeUiText();
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1052. LocalizeUIText failed: " + ex.ToString());
            }

        }

        /// <summary>
        /// Clears all rescues and the event log from Factory Settings
        /// </summary>
        private void BtnClearAllData_Click(object sender, EventArgs e)
        {
            // Nothing is selected, so there is nothing to clear and no prompt is shown.
            if (m_selectedAED == null)
            {
                return;
            }

            // A disconnected or not-ready AED makes the button a silent no-op, with no message.
            if (m_selectedAED.IsConnectedAndReady)
            {
                DialogResult dlgresult;
                dlgresult = MessageBox.Show(Localize.LocalMessage("factory_string_confirm_Delete_All_Rescue_Event_Log"),
                                           Localize.LocalMessage("locallzed_string_Alert") + "!", MessageBoxButtons.YesNo);
                if (dlgresult == DialogResult.Yes)
                {
                    try
                    {
                        // The clear calls run before the in-memory event list is emptied, and
                        // SaveToDisk runs last so the persisted state is written after both
                        // rescues and event log have been removed.
                        BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(delegate
                        {
                            m_selectedAED.ClearAllRescues();
                            m_selectedAED.ClearAllEventLog();
                            m_selectedAED.RemoveAllRescues();
                            m_selectedAED.EventLogData.EventDataList.Clear();
                            m_selectedAED.SaveToDisk();
                        }));


                        // The follow-up steps run only if WaitFor returns normally, so the user
                        // sees success before the AED is shut down and the tab pages are rebuilt.
                        MessageBox.Show(_localize.LocalString("factory_msg_Clear_AllData_Successful"));
                        tabMain.SelectedTab = tpSummary;
                        // Moving to the Summary tab first avoids leaving the user on a tab whose
                        // data was just cleared; Shutdown then restarts the device and
                        // UpdateTabPages redraws the tabs.
                        m_selectedAED.Shutdown();
                        UpdateTabPages();
                    }
                    catch (Exception ex)
                    {
                        // The catch covers exceptions that reach this method, including any that
                        // WaitFor passes back from the delegate; the user sees code M1020 and the
                        // full exception goes to the log.
                        MessageBox.Show(Localize.LocalMessage("factory_msg_Clear_all_data_failed", "M1020"));
                        Logger.Instance.LogString("M1053. Clear All Data failed! " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as BtnClearAllData_Click, but restricted to rescues: the event log is left
        /// untouched and failures report code M1021.
        /// </summary>
        private void BtnClearReascues_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null)
            {
                return;
            }

            if (m_selectedAED.IsConnectedAndReady)
            {
                DialogResult dlgresult;
                dlgresult = MessageBox.Show(Localize.LocalMessage("localized_msg_confirm_Delete_All_Rescue"),
                                            Localize.LocalMessage("locallzed_string_Alert") + "!", MessageBoxButtons.YesNo);
                if (dlgresult == DialogResult.Yes)
                {
                    try
                    {
                        // The rescue clear comes first, then the local rescue removal, then
                        // SaveToDisk persists the emptied rescue set.
                        BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(delegate
                        {
                            m_selectedAED.ClearAllRescues();
                            m_selectedAED.RemoveAllRescues();
                            m_selectedAED.SaveToDisk();
                        }));

                        MessageBox.Show(_localize.LocalString("factory_msg_Rescue_clear_successful"));
                        tabMain.SelectedTab = tpSummary;
                        m_selectedAED.Shutdown();
                        UpdateTabPages();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Localize.LocalMessage("factory_msg_Rescue_Clear_failed", "M1021"));
                        Logger.Instance.LogString("M1054. Rescue Clear failed! " + ex.ToString());
                    }
                }

            }
        }


        /// <summary>
        /// Same flow as BtnClearAllData_Click, but only the event log is cleared, both through
        /// ClearAllEventLog and by emptying EventLogData.EventDataList before saving; failures
        /// report code M1022.
        /// </summary>
        private void BtnClearEventLog_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null)
            {
                return;
            }

            if (m_selectedAED.IsConnectedAndReady)
            {
                DialogResult dlgresult;
                dlgresult = MessageBox.Show(Localize.LocalMessage("factory_string_confirm_Delete_Event_Log"),
                                            Localize.LocalMessage("locallzed_string_Alert") + "!", MessageBoxButtons.YesNo);

                if (dlgresult == DialogResult.Yes)
                {
                    try
                    {
                        BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(delegate
                        {
                            m_selectedAED.ClearAllEventLog();
                            m_selectedAED.EventLogData.EventDataList.Clear();
                            m_selectedAED.SaveToDisk();
                        }));


                        MessageBox.Show(_localize.LocalString("factory_msg_EventLog_Clear_Successful"));
                        tabMain.SelectedTab = tpSummary;
                        m_selectedAED.Shutdown();
                        UpdateTabPages();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Localize.LocalMessage("factory_string_EventLog_Clear_failed", "M1022"));
                        Logger.Instance.LogString("M1055. EventLog Clear failed! " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Eventhandler for 'TabMain_Deselecting'.
        /// When mouse is clicked on a tab.
        /// </summary>
        private void TabMain_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Leaving a tab while either the serial or the model number box is empty discards the
            // pending configuration edits and redraws the factory tab, so a half-filled factory
            // form is not carried to the next tab.
            if (tbSerialNum.TextBoxValue == string.Empty || tbModelNum.TextBoxValue == string.Empty)
            {
                configControlAED.RevertChangestoConfig(); ;
                UpdateFacotryTab();
            }

            // The save-or-discard prompt is offered for the previously selected AED only when the
            // current one is connected, ready and has a drive, and a previous selection exists.
            if (m_selectedAED != null && m_selectedAED.IsConnectedAndReady && m_selectedAED.Drive != null && m_LastSelectedAED != null)
            {
                SaveOrDiscardChanges_Navigation(m_LastSelectedAED);
            }
        }

        /// <summary>
        /// read config.xml file
        /// </summary>
        /// <param name="filePathConfig">relative path </param>
        /// <returns>AEDConfigurationData or null if load fails</returns>
        public AEDConfigurationData LoadConfig(string filePathConfig)
        {
            // Stays null on every failure path, so callers must treat null as "no configuration
            // loaded".
            AEDConfigurationData newCfg = null;
            string fileFullPath = ((Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase)) + "\\" + filePathConfig);
            // Dropping the first six characters removes the "file:\" prefix, leaving
            // "C:\App\config.xml" in the example, a plain path that File.Exists can check.
            fileFullPath = fileFullPath.Remove(0, 6);

            if (!string.IsNullOrEmpty(fileFullPath) && File.Exists(fileFullPath))
            {
                try
                {
                    newCfg = DataConverter.ToAEDConfig(fileFullPath);
                    // Passed by ref so the validator can correct or replace the object before it
                    // is returned; an exception here leaves newCfg at whatever ToAEDConfig
                    // produced.
                    DataConverter.ValidateAedConfigData(ref newCfg);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1058. Failed loading config. " + ex.ToString());
                }
            }
            else
            {
                Logger.Instance.LogString("M1059. Invalid file path. ");
            }
            return newCfg;
        }

        /// <summary>
        /// Check to see if current AED Manager application display language is alread set in 'preferences'.
        /// </summary>
        /// <returns>true if  current AED Manager application display language is already set</returns>
        public bool CheckLanguageSetting()
        {
            // "Not-Set" is the sentinel for a first run. Any other value, even an unusual one,
            // counts as already chosen and returns true at once.
            if (AppConfig.Preferences.Lang == "Not-Set")
            {
                try
                {
                    // The culture name, e.g. "en-US", is written to the preferences and committed
                    // before the dialog opens, so a default is stored even if the user closes the
                    // dialog without choosing.
                    string currLang = System.Globalization.CultureInfo.CurrentCulture.Name;
                    // if preferred language is not set in Preferences.xml, use the one from the laptop.
                    AppConfig.Preferences.Lang = currLang;
                    AppConfig.Preferences.CommitConfigToDisk();

                    // and ask user to either accept or change selections
                    PrefForm prefDlg = new PrefForm(this);
                    prefDlg.ShowDialog(this);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1060. Failed setting language. " + ex.ToString());
                }

                // Returns false whenever the language was unset on entry, whether or not the
                // dialog or the save succeeded, so callers can tell a first-run setup happened.
                return false;
            }
            return true;
        }

        private void BtnGenerateConfigADX_Click(object sender, EventArgs e)
        {
            // All four conditions must hold: a selected, ready AED, the Summary tab in front, and
            // FACTORY permission; otherwise the click does nothing.
            if (m_selectedAED != null && m_selectedAED.IsConnectedAndReady &&
                tabMain.SelectedTab == tpSummary && AppConfig.UserLevel == Permission.FACTORY)
            {
                try
                {
                    // The dialog works on the selected AED's live configuration data, and once it
                    // closes configControlAED generates the ADX output from that same data.
                    GenerateConfigForm genFrmDlg = new GenerateConfigForm(m_selectedAED.Configuration.Data);
                    genFrmDlg.UpdateState();
                    genFrmDlg.ShowDialog();
                    configControlAED.GenerateConfigADX();
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1061. Failed generating configADX. " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// According to user level, we need to customize the UI in the follwoing ways.
        /// Show or hide buttons if user has the permission to use them.
        /// </summary>
        private void CustomizeUiPerUserLevel()
        {
            // Factory-only tools are shown and enabled only at FACTORY level and hidden for every
            // other level.
            if (AppConfig.UserLevel == Permission.FACTORY)
            {
                btnGenerateConfigADX.Visible = true;
                btnExtractRawData.Visible = true;
                toolFactoryProgram.Visible = true;
                toolFactoryProgram.Enabled = true;
            }
            else
            {
                btnGenerateConfigADX.Visible = false;
                btnExtractRawData.Visible = false;
                toolFactoryProgram.Visible = false;
                toolFactoryProgram.Enabled = false;
            }

            // A second, independent check: FACTORY and ADMINISTRATOR get the save and undo toolbar
            // buttons and their separators. The flash-preparation button, the software-update
            // button and the flash menu item end up hidden or disabled at every level.
            if (AppConfig.UserLevel == Permission.FACTORY || AppConfig.UserLevel == Permission.ADMINISTRATOR)
            {
                btnPrepareFlash_Config.Visible = false;
                btnUpdateSoftware.Visible = false;
                tsbSave.Visible = true;
                tsbUndo.Visible = true;
                toolStripSeparator1.Visible = true;
                toolStripSeparator2.Visible = true;
                toolStripSeparator5.Visible = true;
                prepareFlashForConfigurationUpgradeToolStripMenuItem.Enabled = false;
            }
            else
            {
                // Non-admin users also lose the ADX button again and separator 4, which the admin
                // branch leaves as it was.
                btnGenerateConfigADX.Visible = false;
                btnPrepareFlash_Config.Visible = false;
                toolStripSeparator4.Visible = false;
                btnUpdateSoftware.Visible = false;
                tsbSave.Visible = false;
                tsbUndo.Visible = false;
                toolStripSeparator1.Visible = false;
                toolStripSeparator2.Visible = false;
                toolStripSeparator5.Visible = false;
                prepareFlashForConfigurationUpgradeToolStripMenuItem.Enabled = false;
            }
        }

        private void BtnExtractRawData_Click(object sender, EventArgs e)
        {
            // Works on the rescue chosen in the Rescue Center; without one the user gets a prompt
            // to select one.
            if (m_selectedRescue != null)
            {
                ECGData ecg = m_selectedRescue.Data.ECGData;
                PuckData puck = m_selectedRescue.Data.PuckData;

                // A recording with zero or one sample produces no file and no message.
                if (ecg.NumSamples > 1)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.DefaultExt = ".txt";
                    sfd.Filter = "(*.txt)|*.txt";
                    // The suggested file name is the incident ID, e.g. incident "R0042" gives
                    // "R0042.txt".
                    sfd.FileName = m_selectedRescue.Data.Incident.IncidentID + ".txt";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        BackgroundTaskStatusBox.WaitFor(this, new MethodInvoker(delegate
                        {
                            StreamWriter file = new StreamWriter(sfd.FileName);
                            file.WriteLine("Rescue ID: " + m_selectedRescue.Data.Incident.IncidentID);
                            file.WriteLine(" ");
                            file.WriteLine("ECG     PUCK     Ax     Ay     Az     Impedence");
                            file.WriteLine(" ");

                            // Writes one line per ECG sample. Samples equal to -1 are skipped, and
                            // the columns depend on how far the puck arrays reach.
                            for (int i = 0; i < ecg.Data2.Count<short>(); i++)
                            {
                                if ((ecg.Data2 != null) && (ecg.Data2[i] != (short)-1))
                                {
                                    // The columns depend on array lengths. With 5 ECG samples and
                                    // 3 accelerometer values, rows 0 to 2 get all six columns
                                    // (ECG, puck, Ax, Ay, Az, impedance). Rows 3 and 4 get ECG and
                                    // puck only if the puck data covers those indexes, otherwise
                                    // ECG alone.
                                    if (i < ecg.Data2.Length && puck.AxData2 != null && i < puck.AxData2.Length)
                                    {
                                        file.WriteLine(ecg.Data2[i] + "    " + puck.Data2[i] + "    "
                                                + puck.AxData2[i] + "    " + puck.AyData2[i] + "    "
                                                + puck.AzData2[i] + "    " + puck.ImpedenceData2[i]);
                                    }
                                    else if (i < ecg.Data2.Length && i < puck.Data2.Length)
                                    {
                                        file.WriteLine(ecg.Data2[i] + "    " + puck.Data2[i]);
                                    }
                                    else
                                        file.WriteLine((int)ecg.Data2[i]);

                                }
                            }
                            // The writer is closed explicitly inside the delegate, so the file is
                            // complete before the Done message appears.
                            file.Close();
                            file.Dispose();
                        }
                        ));

                        MessageBox.Show(_localize.LocalString("localized_string_Done"));
                    }
                }
            }
            else
            {
                MessageBox.Show(_localize.LocalString("factory_msg_Please_select_a_resuce"));
            }
        }

        /// <summary>
        /// Opens the help downloads web page.
        /// </summary>
        private void ViiewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help downloads page in the default browser by handing the address to the
            // shell.
            Process.Start("https://www.aed-vendor.example/downloads/#tab6");
        }

        /// <summary>
        /// Returns the first file in the folder whose name contains the preferred language code,
        /// e.g. "en-US"; the file order comes from the file system, so a folder with several
        /// matches gives whichever is listed first.
        /// </summary>
        private FileInfo Getfile(string filePath)
        {
            FileInfo aedFileInfo = null;
            DirectoryInfo di = new DirectoryInfo(filePath);

            // A missing folder is logged and gives null, the same result as a folder with no
            // matching file.
            if (string.IsNullOrEmpty(filePath) || di == null || !di.Exists)
            {
                Logger.Instance.LogString("M1063. Invalid file path");
            }
            else
            {
                foreach (FileInfo fileInfo in di.GetFiles())
                {
                    if (fileInfo.Name.Contains(AppConfig.Preferences.Lang))
                    {
                        aedFileInfo = fileInfo;
                        break;
                    }
                }
            }
            return aedFileInfo;
        }

        private void ToolFactoryProgram_Click(object sender, EventArgs e)
        {
            try
            {
                // The factory programming dialog is prepared by LoadFactProgrammingDlg before it
                // is shown modally; any exception from either step is logged as M1062 and the form
                // carries on.
                FacrotyProg FactoryProgDlg = new FacrotyProg();
                FactoryProgDlg.LoadFactProgrammingDlg();
                FactoryProgDlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1062. Factory Program failed. " + ex.ToString());
            }
        }

        /// <summary>
        /// A function that updates the status bar.
        /// </summary>
        private Color UpdateStatusBar(string msg, Color color)
        {
            // Returns the colour that was in place before the call, so a caller can later restore
            // it with UpdateStatusBar("", oldColor).
            Color oldColor = statusStrip1.BackColor;
            // Asking for the colour that is already showing, with an empty message, resets the bar
            // to the system default instead of keeping the custom colour.
            if (oldColor == color && string.IsNullOrEmpty(msg))
            {
                statusStrip1.BackColor = DefaultBackColor;  // statusStrip1 revert to system default color.
            }
            else
            {
                statusStrip1.BackColor = color;
            }

            toolStripStatusLabel1.Text = msg;
            // The forced repaint makes the new message visible before the caller starts blocking
            // work on the UI thread.
            Refresh();

            return oldColor;
        }

        /// <summary>
        /// Gives null, after logging, when no backing store exists; otherwise the store decides
        /// which AED counts as connected.
        /// </summary>
        private AED GetConnectedAED()
        {
            if (backingStore == null)
            {
                Logger.Instance.LogString("M1064. invalid backingStore");
                return null;
            }

            return backingStore.GetConnectedAED();
        }

        /// <summary>
        /// Exports one rescue as XML, optionally with patient information, and compresses it into a
        /// .gz file whose location the user picks; failures are shown and logged rather than
        /// thrown.
        /// </summary>
        private void ExportSingleRescue(AED aed, RescueRecord res, bool includePatInfo)
        {
            if (aed == null || res == null || backingStore == null)
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_Export_unsuccessful"));
                Logger.Instance.LogString("M1065. ExportSingleRescue, invalid aed/rescue record");
                return;
            }

            AedRecord aedRec = backingStore.FindAedRec(aed);
            string curPath = res.GetPath();
            // The path needs at least five characters so that removing a four-character extension
            // still leaves a name.
            if (string.IsNullOrEmpty(curPath) || curPath.Length < 5)
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_Could_not_find_file"));
                Logger.Instance.LogString("M1066. ExportThisRescue, invalid rescue path");
                return;
            }

            // Strips the four-character extension, e.g. "R0001.xml" becomes "R0001", which seeds
            // the suggested name "R0001.gz".
            curPath = curPath.Remove(curPath.Length - 4, 4);

            SaveFileDialog sfd = new SaveFileDialog();
            if (sfd == null)
            {
                Logger.Instance.LogString("M1067. Failed creating SaveFileDialog");
                return;
            }

            sfd.DefaultExt = "gz";
            sfd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            sfd.FileName = curPath + ".gz";
            sfd.Filter = Localize.LocalMessage("localized_string_All_Files") + " (*.gz)|*.gz";
            // The busy colour and message stay on the bar while the dialog is open and during the
            // export; the previous colour is kept for restoring.
            Color oldColor = UpdateStatusBar(_localize.LocalString("localized_msg_Operation_In_Progress"), m_colorBusy);

            try
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The chosen .gz name is turned back into an .xml name, so the record is
                    // written as XML first and then zipped into the compressed file.
                    FileInfo fileToExport = new FileInfo(sfd.FileName.Replace(".gz", ".xml"));
                    {
                        AEDStore.ExportSingleRescue(aedRec, fileToExport, res, includePatInfo);
                        Utility.ZipExportedFile(fileToExport.FullName, fileToExport.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_Export_unsuccessful"));
                Logger.Instance.LogString("M1068. ExportSingleRescue failed" + ex.ToString());
            }

            // Runs after both the success and the failure path, including a cancelled dialog, so
            // the busy status is always cleared before the method returns.
            UpdateStatusBar("", oldColor);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not from a
            // finalizer; base.Dispose always runs afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
